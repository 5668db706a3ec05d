/*
 * Parses command lines for the service host's ServiceApplication and for a small
 * CommandLineApplication whose two options are mandatory. The tests cover binding flags and
 * name=value options over the defaults, reporting bad arguments as a returned exception with null
 * parameters, listing mandatory options that are missing, and Require throwing when its condition
 * fails.
 */
namespace Brivodex.Tests.Part009
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;

    using Xunit;

    public class CommandLineApplicationTests
    {
        private static ServiceApplication NewApplication()
        {
            // The application is given one service type, HostService, mapped to its installer
            // type, HostServiceInstaller.
            return new ServiceApplication(new Dictionary<Type, Type> { [typeof(Brivodex.ServiceHost.HostService)] = typeof(Brivodex.ServiceHost.HostServiceInstaller) });
        }

        [Fact]
        public void BindsFlagsAndKeyValueOptionsOverTheDefaults()
        {
            // The arguments mix the "--" and "/" prefixes and write PORT in upper case, and all of
            // them are expected to bind.
            var parameters = NewApplication().ParseCommandLineArguments(new[] { "--install", "/name=Svc", "--PORT=8080", "--account=networkservice", "--start=true" });

            Assert.True(parameters.OpInstall);
            Assert.False(parameters.OpUninstall);
            Assert.Equal("Svc", parameters.ServiceName);
            Assert.Equal(8080, parameters.PortNumber);
            Assert.Equal(Parameters.AccountType.NetworkService, parameters.Account);
            Assert.True(parameters.StartOnInstall);
            // Options that are not given keep their defaults: LogSystemInfo stays true and
            // ServiceDesc stays empty.
            Assert.True(parameters.LogSystemInfo);
            Assert.Equal("", parameters.ServiceDesc);
        }

        [Fact]
        public void KeepsAllOfAValueAfterTheFirstEquals()
        {
            // Only the first '=' splits the name from the value, so the trailing "=" signs stay in
            // the password.
            Assert.Equal("ab=cd=", NewApplication().ParseCommandLineArguments(new[] { "--password=ab=cd=" }).Password);
        }

        [Theory]
        [InlineData(new[] { "--name=a", "--name=b" }, typeof(ArgumentException))]
        [InlineData(new[] { "--start-service" }, typeof(InvalidCastException))]
        [InlineData(new[] { "--port=eighty" }, typeof(FormatException))]
        public void ReportsArgumentsThatCannotBeBound(string[] args, Type error)
        {
            Parameters parameters;
            // TryParse returns the exception instead of throwing it and sets parameters to null.
            Assert.IsType(error, NewApplication().TryParseCommandLineArguments(args, out parameters));
            Assert.Null(parameters);
        }

        /// <summary>
        /// An empty value such as "--label=" counts as missing, the same as leaving the option out.
        /// </summary>
        [Theory]
        [InlineData(new[] { "--count=5", "--label=x" }, "")]
        [InlineData(new[] { "--label=x" }, "count")]
        [InlineData(new[] { "--count=5", "--label=" }, "label")]
        public void ValidateListsTheMandatoryArgumentsNotGiven(string[] args, string missing)
        {
            var application = new CountApplication();
            application.ParseCommandLineArguments(args);

            // The missing names are joined with commas, so the joined text is empty when nothing
            // is missing.
            Assert.Equal(missing, string.Join(",", application.Missing()));
        }

        [Fact]
        public void RequireStopsTheToolWhenItsConditionFails()
        {
            var application = new CountApplication();
            application.Require(() => true, "count must be set");

            // A failed condition throws CommandLineArgumentException with ErrorCode 2, while a
            // passing one does nothing.
            var error = Assert.Throws<CommandLineArgumentException>(() => application.Require(() => false, "count must be set"));
            Assert.Equal(2, error.ErrorCode);
        }

        private class CountParameters
        {
            [CommandLineArgument("count", "c", "A mandatory number", typeof(int?), false, "")]
            public int? Count { get; set; }

            [CommandLineArgument("label", "l", "A mandatory text", typeof(string), false, "")]
            public string Label { get; set; }
        }

        /// <summary>
        /// Missing runs Validate and collects its result with ToList; Run does nothing and returns
        /// 0, because only parsing and checking are tested.
        /// </summary>
        private class CountApplication : CommandLineApplication<CountParameters>
        {
            public IEnumerable<string> Missing()
            {
                return Validate().ToList();
            }

            public override int Run(string[] args)
            {
                return 0;
            }
        }
    }
}
