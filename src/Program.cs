/*
 * Parses the command line into an UpdateArguments value and prints each parsed field to standard
 * output on its own labelled line.
 */
using System;

namespace Updater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            UpdateArguments arguments;
            try
            {
                // A parse failure surfaces as ArgumentException. Its message goes to standard
                // error and the process exits with code 1, while a successful parse exits with 0.
                arguments = UpdateArguments.Parse(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }

            Console.WriteLine("更新包：" + arguments.PackagePath);
            Console.WriteLine("目标目录：" + arguments.TargetDirectory);
            Console.WriteLine("应用程序：" + arguments.AppName);
            Console.WriteLine("SHA256：" + arguments.Sha256);
            Console.WriteLine("更新包大小：" + arguments.PackageSize);
            return 0;
        }
    }
}
