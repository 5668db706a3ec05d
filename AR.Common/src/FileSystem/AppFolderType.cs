namespace AR.Common.FileSystem
{
    /// <summary>
    /// Provides the application folders used by Brivodex and Flames
    /// </summary>
    public enum AppFolderType
    {
        /// <summary>
        /// Application root folder
        /// </summary>
        ProductAppRoot,

        /// <summary>
        /// Logs folder
        /// </summary>
        Log,

        /// <summary>
        /// Layout folder (custom List and form layouts
        /// </summary>
        Layout,

        /// <summary>
        /// Cache folder used for the local file cache
        /// </summary>
        Cache,

        /// <summary>
        /// Product Documents folder
        /// </summary>
        ProductDocuments,

        /// <summary>
        /// Company documents folder
        /// </summary>
        CompanyDocuments,

        /// <summary>
        /// Company app files folder
        /// </summary>
        CompanyAppRoot,
    }
}
