/*
 * Performs the individual service setup steps on an Installer whose context carries the service
 * name under 'name'. Each step logs its entry and does one action: run the installer, set recovery
 * rules, start, or stop then uninstall. Any exception is logged and turned into ServiceError
 * instead of being rethrown, so callers act only on the returned ErrorLevel.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    public class ServiceInstaller : IServiceInstaller
    {
        private readonly ILogger _logger;
        private readonly IWin32ServiceManagementService _win32ServiceManagementService;

        public ServiceInstaller(ILogger logger = null, IWin32ServiceManagementService win32ServiceManagementService = null)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
            _win32ServiceManagementService = win32ServiceManagementService;
        }

        public ErrorLevel InstallService(Installer installer)
        {
            var serviceName = installer.Context.Parameters["name"];
            _logger.Debug("ServiceInstaller.InstallService({0})", serviceName);
            try
            {
                // Install requires a non-null state dictionary, so an empty Hashtable is supplied.
                installer.Install(new Hashtable());
                return ErrorLevel.Success;
            }
            catch (Exception ex)
            {
                _logger.ErrorException("ServiceInstaller.InstallService", ex);
                return ErrorLevel.ServiceError;
            }
        }

        public ErrorLevel SetRecoveryOptions(Installer installer)
        {
            var serviceName = installer.Context.Parameters["name"];
            _logger.Debug("ServiceInstaller.SetRecoveryOptions({0})", serviceName);
            try
            {
                // In sc failure syntax, reset= counts seconds and each restart/120000 action waits
                // 120000 milliseconds. A failed service therefore restarts after two minutes, and
                // the failure count resets after one day.
                _win32ServiceManagementService.SetRecoveryRules(serviceName, "/c sc failure \"{0}\" reset= 86400 actions= restart/120000/restart/120000//");
                return ErrorLevel.Success;
            }
            catch (Exception ex)
            {
                _logger.ErrorException("ServiceInstaller.SetRecoveryOptions", ex);
                return ErrorLevel.ServiceError;
            }
        }

        public ErrorLevel StartService(Installer installer)
        {
            var serviceName = installer.Context.Parameters["name"];
            _logger.Debug("ServiceInstaller.StartService({0})", serviceName);
            try
            {
                _win32ServiceManagementService.StartWin32Service(serviceName, 300);
                return ErrorLevel.Success;
            }
            catch (Exception ex)
            {
                _logger.ErrorException("ServiceInstaller.StartService", ex);
                return ErrorLevel.ServiceError;
            }
        }

        public ErrorLevel UninstallService(Installer installer)
        {
            var serviceName = installer.Context.Parameters["name"];
            _logger.Debug("ServiceInstaller.UninstallService({0})", serviceName);
            try
            {
                // The service is stopped before the installers remove it; if stopping throws,
                // Uninstall is never reached.
                _win32ServiceManagementService.StopWin32Service(serviceName, 300);
                installer.Uninstall(null);
                return ErrorLevel.Success;
            }
            catch (Exception ex)
            {
                _logger.ErrorException("ServiceInstaller.UninstallService", ex);
                return ErrorLevel.ServiceError;
            }
        }
    }
}
