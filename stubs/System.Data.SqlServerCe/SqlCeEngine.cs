// Stand-in for SQL Server Compact 4.0: creates and upgrades database files (SQLite files).
namespace System.Data.SqlServerCe
{
    using System.IO;
    using Microsoft.Data.Sqlite;

    public sealed class SqlCeEngine : IDisposable
    {
        private readonly string _connectionString;

        public SqlCeEngine(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Creates an empty database file; the file must not exist yet.
        /// </summary>
        public void CreateDatabase()
        {
            var builder = new SqliteConnectionStringBuilder(SqlCeFile.ToSqlite(_connectionString, SqliteOpenMode.ReadWriteCreate));
            if (File.Exists(builder.DataSource))
            {
                throw new SqlCeException($"The database file already exists. [ Data Source = {builder.DataSource} ]");
            }

            Run(builder.ToString(), connection => SqlCeFile.SetVersion(connection, SqlCeFile.Version40));
        }

        /// <summary>
        /// Brings a file of the earlier format up to 4.0 in place.
        /// </summary>
        public void Upgrade()
        {
            Run(SqlCeFile.ToSqlite(_connectionString), connection =>
            {
                if (SqlCeFile.GetVersion(connection) != SqlCeFile.Version35)
                {
                    throw new SqlCeInvalidDatabaseFormatException("The database file is not of an earlier version and cannot be upgraded.");
                }

                SqlCeFile.SetVersion(connection, SqlCeFile.Version40);
            });
        }

        /// <summary>
        /// Does nothing in this stub, unlike the library's engine, which releases its resources on
        /// Dispose; here each call opens and closes its own connection.
        /// </summary>
        public void Dispose()
        {
        }

        private static void Run(string sqliteConnectionString, Action<SqliteConnection> action)
        {
            using (var connection = new SqliteConnection(sqliteConnectionString))
            {
                try
                {
                    connection.Open();
                    action(connection);
                }
                catch (SqliteException ex)
                {
                    throw SqlCeFile.MapError(ex, connection.DataSource);
                }
            }
        }
    }
}
