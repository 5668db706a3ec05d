namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ErrorManagement
{
    /// <summary>
    /// Used when a library runs as an executable to indicate success/failure back to the operating system
    /// </summary>
    /// <remarks>
    /// 	<para>Created 21/09/2012 2:32 PM</para>
    /// </remarks>
    public enum ErrorLevel
    {
        /// <summary>
        /// Successful execution normally returns no error level
        /// </summary>
        Success = 0, 

        /// <summary>
        /// Unknown indicates failure
        /// </summary>
        UnknownError = 1, 

        /// <summary>
        /// this is as per http://ubuntuforums.org/showthread.php?t=1445526
        /// 
        /// 2 : Incorrect command line usage   Return a help message for proper usage and exit.
        /// </summary>
        InvalidArguments = 2, 

        /// <summary>
        /// not sure about this yet but is similar http://ubuntuforums.org/showthread.php?t=1445526
        /// 
        /// 4 : Permissions problems           Make sure all permissions and ownerships are satisfied and exit.
        /// </summary>
        NotEnoughPermissions = 3, 

        /// <summary>
        /// Process exit codes. Success must stay 0. These numbers differ from the ones in the cited
        /// forum post, for example NotEnoughPermissions is 3 and not 4.
        /// </summary>
        LibraryError = 4, 

        ServiceError = 5
    }
}
