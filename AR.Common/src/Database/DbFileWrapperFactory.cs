namespace AR.Common.Database
{
    using System.IO;

    /// <summary>
    /// Database file wrapper factory class.
    /// </summary>
    public class DbFileWrapperFactory
    {
        /// <summary>
        /// This method returns appropriate IDbFileWrapper object based on the provided parameters.
        /// </summary> 
        /// <param name="sqlExpressAllowed">A boolean flag to specify whether to return IDbfilewrapper based on sql express or Sql Compact.</param>
        /// <param name="filePath">Data source to scan for database files.</param>
        /// <returns>IDbFileWrapper object.</returns>
        public static IDbFileWrapper CreateDbFileWrapper(bool sqlExpressAllowed, string filePath)
        {
            // The comparison is exact and case-sensitive, so ".MYOX" does not match and falls
            // through to the sqlExpressAllowed check.
            if (Path.GetExtension(filePath) == ".myox")
            {
                return new SqlCeFileWrapper(filePath);
            }

            // Any other extension, including none, is treated as LocalDB when allowed, and as SQL
            // Compact otherwise.
            if (sqlExpressAllowed)
            {
                return new SqlExpressLocalDbFileWrapper(filePath);
            }

            return new SqlCeFileWrapper(filePath);
        }
    }
}
