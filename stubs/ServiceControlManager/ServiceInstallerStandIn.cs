// Stand-in for the Windows-only install step: on Windows TransactedInstaller.Install runs the installers' hooks
// and System.ServiceProcess.ServiceInstaller registers the service with the control manager; Mono's Installer
// Install and Uninstall do nothing, so this runs the hooks itself and registers the service in the stand-in.
namespace ServiceControlManager
{
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using System.ServiceProcess;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    using ProductServiceInstaller = VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication.ServiceInstaller;

    /// <summary>
    /// The product's service installer over the stand-in control manager, with the install and uninstall
    /// done as Windows does them.
    /// </summary>
    public class ServiceInstallerStandIn : ProductServiceInstaller, VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication.IServiceInstaller
    {
        private readonly ILogger _logger;
        private readonly Win32ServiceManagementStandIn _controlManager;

        public ServiceInstallerStandIn(Win32ServiceManagementStandIn controlManager, ILogger logger = null)
            : base(logger, controlManager)
        {
            _logger = logger ?? LogManager.GetCurrentClassLogger();
            _controlManager = controlManager;
        }

        public new ErrorLevel InstallService(Installer installer)
        {
            var errorLevel = base.InstallService(installer);
            return errorLevel != ErrorLevel.Success ? errorLevel : Run(() => Install(installer, new Hashtable()));
        }

        public new ErrorLevel UninstallService(Installer installer)
        {
            var errorLevel = base.UninstallService(installer);
            return errorLevel != ErrorLevel.Success ? errorLevel : Run(() => Uninstall(installer, new Hashtable()));
        }

        private void Install(Installer installer, IDictionary state)
        {
            CallHook(installer, "OnBeforeInstall", state);
            foreach (Installer child in installer.Installers)
            {
                child.Context = installer.Context;
                Install(child, state);
            }

            var service = installer as System.ServiceProcess.ServiceInstaller;
            if (service != null)
            {
                var process = service.Parent?.Installers.OfType<ServiceProcessInstaller>().FirstOrDefault();
                _controlManager.CreateService(service.ServiceName, service.StartType, process?.Account ?? ServiceAccount.LocalSystem, service.Description);
            }

            CallHook(installer, "OnAfterInstall", state);
        }

        private void Uninstall(Installer installer, IDictionary state)
        {
            CallHook(installer, "OnBeforeUninstall", state);
            foreach (var child in installer.Installers.Cast<Installer>().Reverse())
            {
                child.Context = installer.Context;
                Uninstall(child, state);
            }

            var service = installer as System.ServiceProcess.ServiceInstaller;
            if (service != null)
            {
                _controlManager.DeleteService(service.ServiceName);
            }

            CallHook(installer, "OnAfterUninstall", state);
        }

        private static void CallHook(Installer installer, string hook, IDictionary state)
        {
            try
            {
                typeof(Installer).GetMethod(hook, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(installer, new object[] { state });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// A step that throws is only logged and reported as ServiceError, and the hooks already
        /// run and services already registered stay as they are, whereas on Windows
        /// TransactedInstaller.Install rolls back an install that fails.
        /// </summary>
        private ErrorLevel Run(Action step)
        {
            try
            {
                step();
                return ErrorLevel.Success;
            }
            catch (Exception ex)
            {
                _logger.ErrorException("ServiceInstallerStandIn", ex);
                return ErrorLevel.ServiceError;
            }
        }
    }
}
