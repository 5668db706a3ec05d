namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    /// <summary>
    ///     Models something that provides a common abstraction around managing win32 services.
    /// </summary>
    public interface IWin32ServiceManagementService
    {
        /// <summary>
        ///     Starts a service if it is not already started during the configured duration.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <param name="timeoutTolerance">The timeout tolerance in seconds.</param>
        void StartWin32Service(string name, double timeoutTolerance = 300);

        /// <summary>
        ///     Stops a service if it is not already stopped during the configured duration.
        /// </summary>
        /// <param name="name">The service name.</param>
        /// <param name="timeoutTolerance">The timeout tolerance in seconds.</param>
        void StopWin32Service(string name, double timeoutTolerance = 300);

        /// <summary>
        /// The rules string is passed through as is. Its format is up to the implementation.
        /// </summary>
        void SetRecoveryRules(string name, string rules);

        bool IsServiceInstalled(string name);
    }
}
