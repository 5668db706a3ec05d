/*
 * Configures a Windows service installation from installer command-line parameters, and writes or
 * removes the service's port in the registry around install and uninstall. The constructor creates
 * a process installer and a service installer and adds them as child installers, so the base
 * Installer runs them during install and uninstall. Before install, the port and name are read
 * first, then the account, display name and description. The port read there is kept in a field
 * and written to the registry after install. Before uninstall only the port and name are read, and
 * after uninstall the registry value is deleted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Registry;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    /// <summary>
    /// Meant to be subclassed: the constructor is protected, so a derived installer chooses the
    /// registry value name and version to pass in.
    /// </summary>
    public class ServiceInstallerBase : Installer
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Passed to the registry service as given; it may be null.
        /// </summary>
        private readonly string _version;
        /// <summary>
        /// When this is null or whitespace, the registry steps after install and after uninstall
        /// are both skipped.
        /// </summary>
        private readonly string _servicePortRegistryValue;
        private readonly IRegistrySettingsService _registrySettingsService;

        /// <summary>
        /// Set by SetCommonParameters in OnBeforeInstall and read in OnAfterInstall, so it holds
        /// the port only when the before-install hook has already run on this same instance.
        /// </summary>
        private string _servicePort;

        private ServiceProcessInstaller serviceProcessInstaller;
        private System.ServiceProcess.ServiceInstaller serviceInstaller;

        /// <summary>
        /// Every argument is optional; a null registry service is replaced with a
        /// RegistrySettingsService that shares this class's logger.
        /// </summary>
        protected ServiceInstallerBase(string servicePortRegistryValue = null, string version = null, IRegistrySettingsService registrySettingsService = null)
        {
            Logger.Debug("Entering - ServiceInstallerBase()");
            try
            {
                // Must run before any hook: it creates the two child installers that
                // SetCommonParameters and SetServiceInstallParameters later configure.
                InitializeComponent();

                _version = version;
                _servicePortRegistryValue = servicePortRegistryValue;

                _registrySettingsService = registrySettingsService ?? new RegistrySettingsService(Logger);
            }
            catch (Exception e)
            {
                // Logged and then rethrown with throw, so the caller still receives the original
                // exception with its stack trace.
                Logger.ErrorException("Caught Exception while Initializing the Component", e);
                throw;
            }
            finally
            {
                Logger.Debug("Leaving - ServiceInstallerBase()");
            }
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            Logger.Debug("Entering - OnBeforeInstall()");
            try
            {
                Logger.Debug("ServiceInstallerBase.OnBeforeInstall");

                // The base hook raises BeforeInstall before the parameters are read, so handlers
                // of that event see the child installers not yet configured.
                base.OnBeforeInstall(savedState);

                // Set the service port param
                SetCommonParameters();

                // Runs after SetCommonParameters, which has already checked that 'name' is
                // present, so the DisplayName read in this call is never a missing key.
                SetServiceInstallParameters();
            }
            catch (Exception e)
            {
                Logger.ErrorException("Caught Exception while running Pre Install tasks", e);
                throw;
            }
            finally
            {
                Logger.Debug("Leaving - OnBeforeInstall()");
            }
        }

        protected override void OnAfterInstall(IDictionary savedState)
        {
            Logger.Debug("Entering - OnAfterInstall()");
            try
            {
                Logger.Debug("ServiceInstallerBase.OnAfterInstall");

                base.OnAfterInstall(savedState);

                // With no registry value name there is nothing to record, so the service is
                // installed without a port entry.
                if (String.IsNullOrWhiteSpace(_servicePortRegistryValue))
                {
                    return;
                }

                // Set the port number in the registry
                _registrySettingsService.SetBrivodexServerRegValue(_servicePortRegistryValue, _servicePort, _version);
            }
            catch (Exception e)
            {
                Logger.ErrorException("Caught Exception while running Post Install tasks", e);
                throw;
            }
            finally
            {
                Logger.Debug("Leaving - OnAfterInstall()");
            }
        }

        /// <summary>
        /// Only the port and name are checked here, so uninstall fails only when one of them is
        /// missing. Setting ServiceName tells the child service installer which service to remove,
        /// while the account and description are not read.
        /// </summary>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            Logger.Debug("Entering - OnBeforeUninstall()");
            try
            {
                Logger.Debug("ServiceInstallerBase.OnBeforeUninstall");

                base.OnBeforeUninstall(savedState);

                // Set the service port param
                SetCommonParameters();
            }
            catch (Exception e)
            {
                Logger.ErrorException("Caught Exception while running Pre Uninstall tasks", e);
                throw;
            }
            finally
            {
                Logger.Debug("Leaving - OnBeforeUninstall()");
            }
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            Logger.Debug("Entering - OnAfterUninstall()");
            try
            {
                Logger.Debug("ServiceInstallerBase.OnAfterUninstall");

                base.OnAfterUninstall(savedState);

                // Mirrors OnAfterInstall: without a value name nothing was written, so nothing is
                // deleted.
                if (String.IsNullOrWhiteSpace(_servicePortRegistryValue))
                {
                    return;
                }

                // Remove the port number from the registry
                _registrySettingsService.DeleteBrivodexServerRegValue(_servicePortRegistryValue, _version);
            }
            catch (Exception e)
            {
                Logger.ErrorException("Caught Exception while running Post Uninstall tasks", e);
                throw;
            }
            finally
            {
                Logger.Debug("Leaving - OnAfterUninstall()");
            }
        }

        /// <summary>
        /// Requires 'account' and 'description'; 'user' and 'password' are checked only when the
        /// account is User.
        /// </summary>
        private void SetServiceInstallParameters()
        {
            Logger.Debug("Entering - SetServiceInstallParameters()");
            try
            {
                Logger.Debug("ServiceInstallerBase.SetServiceInstallParameters");

                CheckParameter("account");
                CheckParameter("description");

                // Matching is exact and case-sensitive, so a value such as 'localsystem' or any
                // other unlisted text matches no case. It raises no error and leaves Account as
                // the process installer already held it.
                switch (Context.Parameters["account"])
                {
                    case "LocalSystem":
                        serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
                        break;
                    case "LocalService":
                        serviceProcessInstaller.Account = ServiceAccount.LocalService;
                        break;
                    case "NetworkService":
                        serviceProcessInstaller.Account = ServiceAccount.NetworkService;
                        break;
                    case "User":
                        CheckParameter("user");
                        CheckParameter("password");
                        serviceProcessInstaller.Account = ServiceAccount.User;
                        serviceProcessInstaller.Username = Context.Parameters["user"];
                        serviceProcessInstaller.Password = Context.Parameters["password"];
                        break;
                }

                // DisplayName reuses the 'name' parameter, so the display name always equals the
                // ServiceName set in SetCommonParameters.
                serviceInstaller.DisplayName = Context.Parameters["name"];
                serviceInstaller.Description = Context.Parameters["description"];
                // The start mode is fixed to Automatic; no parameter changes it.
                serviceInstaller.StartType = ServiceStartMode.Automatic;
            }
            finally
            {
                Logger.Debug("Leaving - SetServiceInstallParameters()");
            }
        }

        private void SetCommonParameters()
        {
            Logger.Debug("Entering - SetCommonParameters()");
            try
            {
                Logger.Debug("ServiceInstallerBase.SetCommonParameters");

                CheckParameter("port");
                CheckParameter("name");

                // The port is kept as raw text; it is not parsed or range-checked before
                // OnAfterInstall writes it to the registry.
                _servicePort = Context.Parameters["port"];
                serviceInstaller.ServiceName = Context.Parameters["name"];
            }
            finally
            {
                Logger.Debug("Leaving - SetCommonParameters()");
            }
        }

        /// <summary>
        /// Checks only that the key is present; a key given with an empty value passes and that
        /// empty value is used.
        /// </summary>
        private void CheckParameter(string parameter)
        {
            Logger.Debug("Entering - CheckParameter()");
            try
            {
                Logger.Debug("ServiceInstallerBase.CheckParameter({0})", parameter);

                if (!Context.Parameters.ContainsKey(parameter))
                {
                    throw new ArgumentException(string.Format("Command parameter '{0}' was not specified", parameter));
                }
            }
            finally
            {
                Logger.Debug("Leaving - CheckParameter()");
            }
        }

        #region FrameWork Code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            serviceProcessInstaller = new ServiceProcessInstaller();
            serviceInstaller = new System.ServiceProcess.ServiceInstaller();
            Installers.AddRange(new Installer[] {
            serviceProcessInstaller,
            serviceInstaller});
        }

        private IContainer components;

        #endregion

    }
}
