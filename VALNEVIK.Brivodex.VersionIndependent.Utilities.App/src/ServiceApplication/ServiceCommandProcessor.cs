/*
 * Turns validated setup parameters into a single TransactedInstaller run. ExecuteCommand builds
 * '/key=value' arguments from the installer assembly's path and from the parameters, then loads
 * them into an InstallContext that also names a log file. It instantiates every installer type
 * into the one TransactedInstaller and asks the service management service whether the named
 * service exists. It then has an IServiceInstaller install, set recovery options and optionally
 * start the service, and/or uninstall it, returning early when an install step fails.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    public class ServiceCommandProcessor : ICommandProcessor
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Installer classes; the first one's assembly supplies both the /assemblypath argument and
        /// the log file directory.
        /// </summary>
        private readonly IEnumerable<Type> _installerTypes;
        private readonly IServiceInstaller _serviceInstaller;
        private readonly IWin32ServiceManagementService _win32ServiceManagementService;

        public ServiceCommandProcessor(IEnumerable<Type> installerTypes, ILogger logger = null, IServiceInstaller serviceInstaller = null, IWin32ServiceManagementService win32ServiceManagementService = null)
        {
            if (installerTypes == null)
            {
                throw new ArgumentException("No InstallerTypes specified", nameof(installerTypes));
            }

            if (!installerTypes.Any())
            {
                throw new ApplicationException("No InstallerTypes specified");
            }

            _logger = logger ?? LogManager.GetCurrentClassLogger();
            _installerTypes = installerTypes;

            // The management service is resolved first because the default ServiceInstaller is
            // built around this same instance.
            _win32ServiceManagementService = win32ServiceManagementService ?? new Win32ServiceManagementService(_logger);
            _serviceInstaller = serviceInstaller ?? new ServiceInstaller(_logger, _win32ServiceManagementService);
        }


        public ErrorLevel ExecuteCommand(Parameters parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentException("No Parameters specified", "parameters");
            }
         
            var currentAssembly = _installerTypes.First().Assembly;
            
            // The log file sits beside the assembly: an assembly named Foo.Host gives 'Foo.Host
            // InstallLog.log' when installing and 'Foo.Host UninstallLog.log' otherwise.
            var logFile = Path.Combine(Path.GetDirectoryName(currentAssembly.Location),
                                       string.Format("{0} {1}Log.log", currentAssembly.GetName().Name,
                                                     parameters.OpInstall ? "Install" : "Uninstall"));

            var serviceArgs = new List<string> {string.Format("/assemblypath={0}", currentAssembly.Location)};


            AddParametersToServiceArgs(parameters, serviceArgs);

            var installContext = new InstallContext(logFile, serviceArgs.ToArray());
            // Copies each argument into the context's Parameters by splitting at the first '='.
            // For '/port=8080', '=' is at index 5, giving key 'port' and value '8080'; any later
            // '=' stays in the value.
            serviceArgs.ForEach(arg => installContext.Parameters[arg.Substring(1, arg.IndexOf('=') - 1)] = arg.Substring(arg.IndexOf('=') + 1));

            var transactedInstaller = new TransactedInstaller {Context = installContext};

            // Each type is created through its parameterless constructor and cast to Installer.
            transactedInstaller.Installers.AddRange(
                _installerTypes.Select(type => Activator.CreateInstance(type) as Installer).ToArray());

            // The name comes from the /name argument copied above and selects the service that is
            // checked and acted on. The installed state is read once, before either operation
            // runs.
            var serviceName = transactedInstaller.Context.Parameters["name"];
            var isServiceInstalled = _win32ServiceManagementService.IsServiceInstalled(serviceName);
            var errorLevel = ErrorLevel.Success;
            // When both flags are set, the install branch runs first and the uninstall branch
            // second, and the error level of the last step run is returned.
            if (parameters.OpInstall)
            {
                // Install Service.
                if (isServiceInstalled)
                {
                    // An existing service is left as it is and recovery options are not reapplied,
                    // but it can still be started below.
                    _logger.Information("Service '{0}' is already installed", serviceName);
                }
                else
                {
                    errorLevel = _serviceInstaller.InstallService(transactedInstaller);
                    // A failed install or recovery step returns at once, so the later steps,
                    // including start, are skipped.
                    if (errorLevel != ErrorLevel.Success)
                    {
                        return errorLevel;
                    }
                    // Set the recovery rules for the service
                    errorLevel = _serviceInstaller.SetRecoveryOptions(transactedInstaller);
                    if (errorLevel != ErrorLevel.Success)
                    {
                        return errorLevel;
                    }
                }

                //Start the service if requested
                if (parameters.StartOnInstall)
                {
                     errorLevel = _serviceInstaller.StartService(transactedInstaller);
                }
            }

            if (parameters.OpUninstall)
            {
                //Uninstall service. 
                if (!isServiceInstalled)
                {
                    _logger.Information("Service '{0}' is not installed", serviceName);
                }
                else
                {
                    errorLevel = _serviceInstaller.UninstallService(transactedInstaller);
                }
            }
            return errorLevel;
        }

        /// <summary>
        /// Appends name, port, account, user and password as '/key=value' strings every time, and
        /// description only when it is not blank. A null value formats as empty, so an absent port
        /// gives '/port='; the account enum gives its member name, for example '/account=User'.
        /// </summary>
        private static void AddParametersToServiceArgs(Parameters parameters, ICollection<string> serviceArgs)
        {
            if (parameters == null)
            {
                throw new ArgumentException("Requires Service Parameters", "parameters");
            }

            if (serviceArgs == null)
            {
                throw new ArgumentException("Requires Service Arguments list", "serviceArgs");
            }
            
            serviceArgs.Add(FormatServiceArgument("name", parameters.ServiceName));

            if (!string.IsNullOrWhiteSpace(parameters.ServiceDesc))
            {
                serviceArgs.Add(FormatServiceArgument("description", parameters.ServiceDesc));
            }

            serviceArgs.Add(FormatServiceArgument("port", parameters.PortNumber));
            serviceArgs.Add(FormatServiceArgument("account", parameters.Account));
            serviceArgs.Add(FormatServiceArgument("user", parameters.UserName));
            serviceArgs.Add(FormatServiceArgument("password", parameters.Password));
        }

        private static string FormatServiceArgument(string key, object value)
        {
            return $"/{key}={value}";
        }
    }
}
