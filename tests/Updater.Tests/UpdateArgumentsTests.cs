/*
 * Pins the behaviour expected of UpdateArguments.Parse: a positional form that takes the first
 * three values, an option form with case-insensitive names where a repeated option's last value
 * wins, and exact messages for malformed input.
 */
using System;
using Xunit;

namespace Updater.Tests
{
    public class UpdateArgumentsTests
    {
        [Fact]
        public void PositionalFormIgnoresExtraArguments()
        {
            // The fourth positional value is dropped, and the unset hash and size fall back to an
            // empty string and 0.
            UpdateArguments arguments = UpdateArguments.Parse(new string[] { "a.zip", "./app", "MyApp", "extra" });

            Assert.Equal("a.zip", arguments.PackagePath);
            Assert.Equal("./app", arguments.TargetDirectory);
            Assert.Equal("MyApp", arguments.AppName);
            Assert.Equal(string.Empty, arguments.Sha256);
            Assert.Equal(0, arguments.PackageSize);
        }

        [Fact]
        public void OptionFormReadsEveryOption()
        {
            // The token after an option name is taken as its value even when it looks like an
            // option, so "--dir" becomes the target directory.
            UpdateArguments arguments = UpdateArguments.Parse(new string[]
            {
                "--PACKAGE", "b.zip", "--target", "--dir", "--app", "One", "--app", "Two",
                "--sha256", "ab12", "--size", "42"
            });

            Assert.Equal("b.zip", arguments.PackagePath);
            Assert.Equal("--dir", arguments.TargetDirectory);
            Assert.Equal("Two", arguments.AppName);
            Assert.Equal("ab12", arguments.Sha256);
            Assert.Equal(42, arguments.PackageSize);
        }

        /// <summary>
        /// The cases cover a trailing option with no value, a bare token inside the option form, a
        /// missing required option, and a non-numeric size.
        /// </summary>
        [Theory]
        [InlineData("更新程序参数格式无效。", new string[] { "--package", "a.zip", "--target", "./app", "--app" })]
        [InlineData("更新程序参数格式无效。", new string[] { "--package", "a.zip", "stray", "--target", "./app", "--app", "MyApp" })]
        [InlineData("缺少更新包、目标目录或应用程序参数。", new string[] { "--package", "a.zip", "--app", "MyApp" })]
        [InlineData("更新包大小无效。", new string[] { "--package", "a.zip", "--target", "./app", "--app", "MyApp", "--size", "big" })]
        public void MalformedCommandLineIsRejected(string message, string[] args)
        {
            // Only the exact message text is compared, so rewording a message in Parse breaks
            // these cases.
            ArgumentException exception = Assert.Throws<ArgumentException>(() => UpdateArguments.Parse(args));

            Assert.Equal(message, exception.Message);
        }
    }
}
