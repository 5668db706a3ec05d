namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement;

    /// <summary>
    /// Runs one operation described by parsed Parameters and reports the result as an ErrorLevel
    /// exit code.
    /// </summary>
    public interface ICommandProcessor
    {
        /// <summary>
        ///     Executes the appropriate command.
        /// </summary>
        /// <returns>
        ///     One of <see cref="ErrorLevel.Success" /> indicating success, or one of <see cref="ErrorLevel.InvalidArguments" /> or <see cref="ErrorLevel.NotEnoughPermissions" /> indicating particular erors,
        ///     or <see cref="ErrorLevel.UnknownError" /> indicating some freak exception.
        /// </returns>
        ErrorLevel ExecuteCommand(Parameters parameters);
    }
}
