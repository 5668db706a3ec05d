namespace Brivodex.Tests.Part009
{
    using System;
    using System.Configuration.Install;
    using System.IO;
    using System.Linq;

    using Brivodex.ServiceHost;

    using Microsoft.Win32;

    using ServiceControlManager;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;

    using Xunit;

    /// <summary>
    /// The install steps after the install context: the product's service installer and installer hooks over the
    /// stand-in control manager. The context is given as .NET's InstallContext makes it from the "/key=value"
    /// arguments (Mono's keeps the '/' in the keys, so under Mono the command line reaches no service name).
    /// </summary>
    public class ServiceSetupTests
    {
        private const string ServerKey = @"SOFTWARE\VALNEVIK\Brivodex\Server\2014.0";

        private readonly Win32ServiceManagementStandIn _controlManager;
        private readonly IServiceInstaller _serviceInstaller;

        public ServiceSetupTests()
        {
            TestRegistry.Use();
            _controlManager = new Win32ServiceManagementStandIn(Path.GetTempFileName());
            _serviceInstaller = new ServiceInstallerStandIn(_controlManager);
        }

        private static TransactedInstaller Setup(params string[] arguments)
        {
            var context = new InstallContext();
            foreach (var argument in arguments)
            {
                context.Parameters[argument.Substring(0, argument.IndexOf('='))] = argument.Substring(argument.IndexOf('=') + 1);
            }

            var installer = new TransactedInstaller { Context = context };
            installer.Installers.Add(new HostServiceInstaller());
            return installer;
        }

        private static TransactedInstaller Install()
        {
            return Setup("name=BrivodexHost", "description=Brivodex host", "port=8080", "account=NetworkService", "user=", "password=");
        }

        [Fact]
        public void InstallsConfiguresAndStartsTheService()
        {
            var installer = Install();

            Assert.Equal(ErrorLevel.Success, _serviceInstaller.InstallService(installer));
            Assert.Equal(ErrorLevel.Success, _serviceInstaller.SetRecoveryOptions(installer));
            Assert.Equal(ErrorLevel.Success, _serviceInstaller.StartService(installer));

            Assert.Equal(
                new[] { "BrivodexHost", "Running", "Automatic", "NetworkService", "Brivodex host", "cmd.exe /c sc failure \"BrivodexHost\" reset= 86400 actions= restart/120000/restart/120000//" },
                _controlManager.Services.Single());
            Assert.Equal("8080", Registry.LocalMachine.OpenSubKey(ServerKey).GetValue("BrivodexHostPort"));
        }

        [Fact]
        public void UninstallsTheServiceAndItsPortValue()
        {
            _serviceInstaller.InstallService(Install());

            Assert.Equal(ErrorLevel.Success, _serviceInstaller.UninstallService(Setup("name=BrivodexHost", "port=", "account=LocalSystem", "user=", "password=")));

            Assert.Empty(_controlManager.Services);
            Assert.Null(Registry.LocalMachine.OpenSubKey(ServerKey).GetValue("BrivodexHostPort"));
        }

        [Theory]
        [InlineData("port")]
        [InlineData("name")]
        [InlineData("account")]
        [InlineData("description")]
        [InlineData("user", "account=User")]
        [InlineData("password", "account=User", "user=U")]
        public void InstallerHooksRequireTheirParameters(string missing, params string[] changes)
        {
            var arguments = new[] { "name=Svc", "description=D", "port=1", "account=LocalSystem", "password=P" }
                .Where(a => !a.StartsWith(missing + "=") && !changes.Any(c => a.StartsWith(c.Split('=')[0] + "=")))
                .Concat(changes).ToArray();

            using (var log = new LogCapture())
            {
                Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.InstallService(Setup(arguments)));
                Assert.Contains($"Command parameter '{missing}' was not specified", log.Text);
            }

            Assert.Empty(_controlManager.Services);
        }

        [Fact]
        public void ServiceOperationsWithoutAServiceNameFailAsServiceErrors()
        {
            var installer = Setup("port=1");

            Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.SetRecoveryOptions(installer));
            Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.StartService(installer));
            Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.UninstallService(installer));
        }

        [Theory]
        [InlineData("start")]
        [InlineData("stop")]
        [InlineData("recovery")]
        [InlineData("installed")]
        public void ServiceControlRejectsABlankServiceName(string operation)
        {
            var service = new Win32ServiceManagementService();
            Action call = operation == "start" ? () => service.StartWin32Service(" ")
                : operation == "stop" ? () => service.StopWin32Service(" ")
                : operation == "recovery" ? () => service.SetRecoveryRules(" ", "/c sc")
                : (Action)(() => service.IsServiceInstalled(" "));

            Assert.Equal("Service Name was not specified", Assert.Throws<ArgumentException>(call).Message);
        }
    }
}
