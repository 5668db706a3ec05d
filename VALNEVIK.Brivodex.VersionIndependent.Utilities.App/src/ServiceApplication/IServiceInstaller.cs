namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    using System.Configuration.Install;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;

    /// <summary>
    ///     Models something that provides a vanilla wrapper around an <see cref="Installer" />
    /// </summary>
    public interface IServiceInstaller
    {
        /// <summary>
        ///     Installs the service.
        /// </summary>
        /// <param name="installer">
        ///     The installer for the service.
        /// </param>
        /// <returns>
        ///     An error level indicating the result of the operation.
        /// </returns>
        ErrorLevel InstallService(Installer installer);

        /// <summary>
        ///     Sets the recovery options.
        /// </summary>
        /// <param name="installer">
        ///     The installer.
        /// </param>
        /// <returns>
        ///     An error level indicating the result of the operation.
        /// </returns>
        ErrorLevel SetRecoveryOptions(Installer installer);

        /// <summary>
        ///     Starts the service.
        /// </summary>
        /// <param name="installer">
        ///     The installer for the service.
        /// </param>
        /// <returns>
        ///     An error level indicating the result of the operation.
        /// </returns>
        ErrorLevel StartService(Installer installer);

        /// <summary>
        ///     Uninstalls the service.
        /// </summary>
        /// <param name="installer">
        ///     The installer for the service.
        /// </param>
        /// <returns>
        ///     An error level indicating the result of the operation.
        /// </returns>
        ErrorLevel UninstallService(Installer installer);
    }
}
