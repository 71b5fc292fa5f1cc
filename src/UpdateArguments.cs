/*
 * Turns the updater's command-line arguments into a set of values that cannot change after
 * parsing. There are two accepted forms. In the positional form, package, target directory and app
 * name come first. In the option form, arguments are "--name value" pairs. Parse picks the
 * positional form only when there are at least three arguments and the first one doesn't start
 * with "--".
 */
using System;
using System.Collections.Generic;

namespace Updater
{
    internal sealed class UpdateArguments
    {
        public string PackagePath
        {
            get;
            private set;
        }

        public string TargetDirectory
        {
            get;
            private set;
        }

        public string AppName
        {
            get;
            private set;
        }

        public string Sha256
        {
            get;
            private set;
        }

        public long PackageSize
        {
            get;
            private set;
        }

        /// <summary>
        /// Instances come only from Parse. Values that were not supplied stay as empty strings
        /// rather than null.
        /// </summary>
        private UpdateArguments()
        {
            PackagePath = string.Empty;
            TargetDirectory = string.Empty;
            AppName = string.Empty;
            Sha256 = string.Empty;
        }

        public static UpdateArguments Parse(string[] args)
        {
            if (args == null)
            {
                throw new ArgumentNullException("args");
            }

            // Positional form: arguments after the third are ignored, Sha256 stays empty and
            // PackageSize stays 0.
            if (args.Length >= 3 && !args[0].StartsWith("--", StringComparison.Ordinal))
            {
                return new UpdateArguments
                {
                    PackagePath = args[0],
                    TargetDirectory = args[1],
                    AppName = args[2]
                };
            }

            // Keys ignore case, so "--Package" matches "--package". A repeated option keeps its
            // last value.
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                // Each option must be followed by a value. For example, a lone "--app" throws.
                if (!args[i].StartsWith("--", StringComparison.Ordinal) || i + 1 >= args.Length)
                {
                    throw new ArgumentException("更新程序参数格式无效。");
                }

                // The pre-increment consumes the value, so the next pass starts at the following
                // option.
                values[args[i]] = args[++i];
            }

            if (!values.ContainsKey("--package") ||
                !values.ContainsKey("--target") ||
                !values.ContainsKey("--app"))
            {
                throw new ArgumentException("缺少更新包、目标目录或应用程序参数。");
            }

            // Without --size, the size stays 0. A value that doesn't parse as a long throws
            // instead.
            long packageSize = 0;
            if (values.ContainsKey("--size") && !long.TryParse(values["--size"], out packageSize))
            {
                throw new ArgumentException("更新包大小无效。");
            }

            return new UpdateArguments
            {
                PackagePath = values["--package"],
                TargetDirectory = values["--target"],
                AppName = values["--app"],
                Sha256 = values.ContainsKey("--sha256") ? values["--sha256"] : string.Empty,
                PackageSize = packageSize
            };
        }
    }
}
