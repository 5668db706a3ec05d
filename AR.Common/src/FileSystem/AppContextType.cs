namespace AR.Common.FileSystem
{
    /// <summary>
    /// Specifies the context under which to retrieve the folder
    /// </summary>
    public enum AppContextType
    {
        /// <summary>
        /// Compares the install context of the computer, if there is elevated privileges
        /// return all users, otherwise version specific. This is default behaviour, and is the same as Brivodex.
        /// </summary>
        Auto,

        /// <summary>
        /// Target that user that is currently logged in to the system
        /// </summary>
        CurrentUser,

        /// <summary>
        /// Used when a user with elevated privileges is installing a machine wide application
        /// </summary>
        AllUser
    }
}
