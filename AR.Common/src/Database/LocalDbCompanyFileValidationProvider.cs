namespace AR.Common.Database
{
    /// <summary>
    /// Provides Validation for LocalDb company files.
    /// </summary>
    public static class LocalDbCompanyFileValidationProvider
    {
        /// <summary>
        /// Provides Validation for Sql express Company file connections.
        /// </summary>
        /// <param name="CompanyFilePath">Company File path.</param>
        /// <param name="sqlExpressAllowed">boolean to check if sql express installed.</param>
        public static void ValidateCfConnection(string CompanyFilePath, bool sqlExpressAllowed)
        {
            // This is a substring test, not an extension check, so a path such as "x.mdf.bak" or
            // "dir.mdf\\a.myox" is also rejected.
            if (!sqlExpressAllowed && CompanyFilePath.Contains(SqlExpressLocalDbFileWrapper.Extension))
            {
                // The company file path is stored in the exception's Instance property, and Server
                // and Database are left empty.
                throw new BrivodexSQLException("Invalid database type for the company file.", CompanyFilePath);
            }
        }
    }
}
