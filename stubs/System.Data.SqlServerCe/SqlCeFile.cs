// Stand-in for SQL Server Compact 4.0: the file format over SQLite and the connection string keywords.
namespace System.Data.SqlServerCe
{
    using System.Data.Common;
    using Microsoft.Data.Sqlite;

    /// <summary>
    /// A database file is a SQLite file whose user_version holds the format version (40 for 4.0, 35 for
    /// the earlier 3.5 format that <see cref="SqlCeEngine.Upgrade"/> brings up to 4.0).
    /// </summary>
    internal static class SqlCeFile
    {
        internal const long Version40 = 40;

        internal const long Version35 = 35;

        internal const string EarlierVersionMessage = "The database file has been created by an earlier version of SQL Server Compact. Please upgrade using SqlCeEngine.Upgrade() method.";

        /// <summary>
        /// Translates a SQL Server Compact connection string (data source, mode) to SQLite's. The other
        /// keywords (max database size, enlist, temp path, ...) have no SQLite meaning and are dropped.
        /// </summary>
        internal static string ToSqlite(string connectionString, SqliteOpenMode writeMode = SqliteOpenMode.ReadWrite)
        {
            var source = new DbConnectionStringBuilder { ConnectionString = connectionString };
            source.TryGetValue("data source", out var dataSource);
            source.TryGetValue("mode", out var mode);
            var readOnly = string.Equals(((string)mode)?.Trim(), "Read Only", StringComparison.OrdinalIgnoreCase);
            return new SqliteConnectionStringBuilder
            {
                DataSource = (string)dataSource,
                Mode = readOnly ? SqliteOpenMode.ReadOnly : writeMode
            }.ToString();
        }

        internal static long GetVersion(SqliteConnection connection)
        {
            using (var command = new SqliteCommand("PRAGMA user_version", connection))
            {
                return (long)command.ExecuteScalar();
            }
        }

        internal static void SetVersion(SqliteConnection connection, long version)
        {
            // PRAGMA takes no parameters; the value is one of the constants above.
            using (var command = new SqliteCommand("PRAGMA user_version = " + version, connection))
            {
                command.ExecuteNonQuery();
            }
        }

        internal static SqlCeException MapError(SqliteException ex, string dataSource)
        {
            switch (ex.SqliteErrorCode)
            {
                case 26: // SQLITE_NOTADB
                    return new SqlCeInvalidDatabaseFormatException($"The file is not a valid database file. [ Data Source = {dataSource} ]", ex);
                case 14: // SQLITE_CANTOPEN
                    return new SqlCeException($"The database file cannot be found or opened. [ Data Source = {dataSource} ]", ex);
                default:
                    return new SqlCeException(ex.Message, ex);
            }
        }
    }
}
