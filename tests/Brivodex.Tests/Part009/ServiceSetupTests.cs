/*
 * Covers setting up the host service in two ways. One goes through ServiceApplication.Run with a
 * command line. The other calls IServiceInstaller hooks directly with a TransactedInstaller whose
 * InstallContext is filled from key=value strings. Each test gets a fresh
 * Win32ServiceManagementStandIn backed by a temporary file, and uses Mono's file-backed registry
 * as redirected by TestRegistry.Use. Results are read from the control manager's service list and
 * from the port value under ServerKey.
 */
namespace Brivodex.Tests.Part009
{
    using System;
    using System.Collections.Generic;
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
    /// Service setup from the command line through the product's service installer and installer hooks over the
    /// stand-in control manager; the hooks' parameter rules with the context given directly.
    /// </summary>
    public class ServiceSetupTests
    {
        /// <summary>
        /// HKEY_LOCAL_MACHINE key where the port is expected, as a value named after the service
        /// plus "Port".
        /// </summary>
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
                // Splits at the first '=' only, so a value may itself contain '='. An argument
                // without '=' makes IndexOf return -1 and Substring throw.
                context.Parameters[argument.Substring(0, argument.IndexOf('='))] = argument.Substring(argument.IndexOf('=') + 1);
            }

            var installer = new TransactedInstaller { Context = context };
            installer.Installers.Add(new HostServiceInstaller());
            return installer;
        }

        private int Run(string commandLine)
        {
            var serviceTypes = new Dictionary<Type, Type> { [typeof(HostService)] = typeof(HostServiceInstaller) };
            var processor = new ServiceCommandProcessor(serviceTypes.Values, null, _serviceInstaller, _controlManager);
            return new ServiceApplication(serviceTypes, processor: processor).Run(commandLine.Split(' '));
        }

        [Fact]
        public void InstallsConfiguresAndStartsTheService()
        {
            Assert.Equal(0, Run("--install --name=BrivodexHost --description=Host --port=8080 --account=NetworkService --start-service=true"));

            // Each entry lists name, state, start type, account, description and the recovery
            // command. That command resets the failure count after 86400 seconds and restarts
            // after 120000 ms, twice.
            Assert.Equal(
                new[] { "BrivodexHost", "Running", "Automatic", "NetworkService", "Host", "cmd.exe /c sc failure \"BrivodexHost\" reset= 86400 actions= restart/120000/restart/120000//" },
                _controlManager.Services.Single());
            Assert.Equal("8080", Registry.LocalMachine.OpenSubKey(ServerKey).GetValue("BrivodexHostPort"));
            // Installing again under the same name must still exit 0 and not add a second entry.
            Assert.Equal(0, Run("--install --name=BrivodexHost --description=Host --port=8080"));
            Assert.Single(_controlManager.Services);
        }

        [Fact]
        public void UninstallsTheServiceAndItsPortValue()
        {
            Run("--install --name=BrivodexHost --description=Host --port=8080");

            Assert.Equal(0, Run("--uninstall --name=BrivodexHost"));

            Assert.Empty(_controlManager.Services);
            // Uninstalling deletes the port value but leaves the server key, which OpenSubKey must
            // still return.
            Assert.Null(Registry.LocalMachine.OpenSubKey(ServerKey).GetValue("BrivodexHostPort"));
        }

        [Theory]
        [InlineData("port")]
        [InlineData("user", "account=User")]
        public void InstallerHooksRequireTheirParameters(string missing, params string[] changes)
        {
            // Starts from the full argument set, drops the missing parameter and any parameter a
            // change replaces, then appends the changes. For "user" with account=User, LocalSystem
            // becomes User and no user= exists, so the hook must report user as missing.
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
            // Only a port is given, so each operation that needs a service name must fail.
            var installer = Setup("port=1");

            Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.SetRecoveryOptions(installer));
            Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.StartService(installer));
            Assert.Equal(ErrorLevel.ServiceError, _serviceInstaller.UninstallService(installer));
        }

        [Fact]
        public void ServiceControlRejectsABlankServiceName()
        {
            // A whitespace-only name counts as blank.
            Assert.Equal("Service Name was not specified", Assert.Throws<ArgumentException>(() => new Win32ServiceManagementService().StartWin32Service(" ")).Message);
        }
    }
}
