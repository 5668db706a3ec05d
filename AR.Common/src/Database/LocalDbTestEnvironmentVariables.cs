namespace AR.Common.Database
{
    /// <summary>
    /// Class for LocalDb test environment variables.
    /// </summary>
    public static class LocalDbTestEnvironmentVariables
    {
        /// <summary>
        /// Environment variable that checks if LocalDb should be used.
        /// </summary>
        public const string USE_LOCAL_DB = "USE_LOCAL_DB";

        /// <summary>
        /// Environment variable defining the local db version to use.
        /// </summary>
        public const string LOCAL_DB_VERSION = "LOCAL_DB_VERSION";

        /// <summary>
        /// Environment variable defining the local db export location.
        /// </summary>
        public const string EXPORT_SQL_CE_LOCATION = "EXPORT_SQL_CE_LOCATION";
    }
}
