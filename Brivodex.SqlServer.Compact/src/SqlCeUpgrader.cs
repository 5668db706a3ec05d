/*
 * Detects whether a SQL Server Compact file is still in the 3.5 format and upgrades it in place to
 * 4.0. The version is found by trying to open the file: success means 4.0, and one specific format
 * error means 3.5.
 */
using System;
using System.Data.SqlServerCe;

namespace Brivodex.SqlServer.Compact
{
    public static class SqlCeUpgrader
    {
        public static void EnsureVersion40ByFilePath(string filePath)
        {
            if (IsUpgradeRequired(filePath))
            {
                Upgrade(GetConnectionString(filePath));
            }
        }

        /// <summary>
        /// Only a 3.5 result asks for an upgrade. Unknown, from any other open failure such as a
        /// missing file, returns false, so EnsureVersion40ByFilePath then does nothing.
        /// </summary>
        public static bool IsUpgradeRequired(string filePath)
        {
            var fileVersion = DetermineVersion(filePath);
            return fileVersion == SQLCEVersion.SQLCE35;
        }

        private static void Upgrade(string connectionString)
        {
            using (var en = new SqlCeEngine(connectionString))
            {
                en.Upgrade();
            }
        }

        private static SQLCEVersion DetermineVersion(string filename)
        {
            try
            {
                using (var cn = new SqlCeConnection(GetConnectionString(filename)))
                {
                    cn.Open();
                    return SQLCEVersion.SQLCE40;
                }
            }

            catch (SqlCeInvalidDatabaseFormatException ex)
            {
                // The exact English message text is compared, so the same error reported with any
                // other wording maps to Unknown.
                if (ex.Message ==
                    "The database file has been created by an earlier version of SQL Server Compact. Please upgrade using SqlCeEngine.Upgrade() method."
                )
                {
                    return SQLCEVersion.SQLCE35;
                }

                return SQLCEVersion.Unknown;
            }

            catch (Exception)
            {
                return SQLCEVersion.Unknown;
            }
        }

        private static string GetConnectionString(string filePath)
        {
            return $@"Data Source=""{filePath}"";max database size=4091;enlist = true";
        }

        private enum SQLCEVersion
        {
            Unknown,
            SQLCE35,
            SQLCE40
        }
    }
}
