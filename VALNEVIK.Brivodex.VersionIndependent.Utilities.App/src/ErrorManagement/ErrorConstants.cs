/*
 * Message texts for errors raised elsewhere in the assembly. Only OperationNotSpecified and
 * MissingParameterError are public; the rest are internal. Entries containing {0} to {3} are
 * composite format strings for string.Format, and the arguments passed must cover every
 * placeholder.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement
{
    public static class ErrorConstants
    {
        public const string OperationNotSpecified = "At least one Operation must be specified.";
        internal const string MissingLibraryRootFolderArgument = "A library Root Folder was not specified.";
        internal const string MissingServiceNameArgument = "The service Name was not specified.";
        internal const string MissingServiceDescriptionArgument = "The service Description was not specified.";
        internal const string MissingServicePathArgument = "The service Path was not specified.";
        /// <summary>
        /// Takes one argument, the path that was checked.
        /// </summary>
        internal const string FileDoesNotExist = "No file exists at Path '{0}'.";
        internal const string MissingFirewallPortNoArgument = "A firewall Port Number was not specified.";
        internal const string MissingUsernameArgument = "A Username for the service was not specified.";
        internal const string MissingPasswordArgument = "A Password for the service was not specified";
        internal const string MissingVersionArgument = "The Version of the versioned service was not specified.";
        internal const string MissingCountryArgument = "The Country for the service was not specified.";
        internal const string MissingConfigArgument = "The Config for the service was not specified.";
        internal const string MissingServiceNameError = "Service Name was not specified";
        internal const string FileDoesNotExistError = "Specified File '{0}' does not exist";
        internal const string MissingServiceCommandError = "Service Command was not specified";
        internal const string TryServiceOperationException = "Caught Exception in TryServiceOperation()";
        internal const string TryServiceOperationTimeoutException = "Caught TimeoutException in TryServiceOperation()";

        /// <summary>
        /// Takes three arguments, in order: the process name, its argument string and the exit code
        /// it returned.
        /// </summary>
        internal const string ProcessExecuteError =
            "Process '{0}' (args = '{1}') exit code was '{2}' not 0 as expected";

        internal const string TryServiceOperationInvalidOperationException =
            "Caught InvalidOperationException in TryServiceOperation()";

        /// <summary>
        /// Takes four arguments, in order: the operation, the service name, the desired status and
        /// the actual status.
        /// </summary>
        internal const string IncorrectStatusAfterServiceOperationError =
            "Incorrect status after '{0}' operation on Service '{1}': desired = '{2}', actual = '{3}'";

        /// <summary>
        /// Takes one argument, the parameter name.
        /// </summary>
        public const string MissingParameterError = "Command parameter '{0}' was not specified";
    }
}
