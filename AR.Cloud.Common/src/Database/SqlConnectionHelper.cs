using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using AR.Common.Database;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.SQL;

namespace AR.Cloud.Common.Database
{
    /// <summary>
    /// Extension helpers for opening SQL connections with retries and for dropping databases and
    /// logins; every call runs on the caller's connection and never closes it on success.
    /// </summary>
    public static class SqlConnectionHelper
    {
        private static readonly ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// An attempt to open the connection will be retried the specified number of times at the specified
        /// interval. An exception is thrown if after the last attempt the connection remains closed. If the
        /// connection is already open then it will run 'select 1' on it.
        /// </summary>
        /// <param name="connection">the connection</param>
        /// <param name="databaseOpenRetryCount">the number of attempts to make to connect to a database</param>
        /// <param name="databaseOpenRetryInterval">the number of milliseconds to wait between each attempt</param>
        public static void Open(this SqlConnection connection, int databaseOpenRetryCount, int databaseOpenRetryInterval)
        {
            Open(connection, databaseOpenRetryCount, databaseOpenRetryInterval, true);
        }

        /// <summary>
        /// An attempt to open the connection will be retried the specified number of times at the specified
        /// interval. An exception is thrown if after the last attempt the connection remains closed. If the
        /// connection is already open then it will run 'select 1', or if executeSelectOne is false just return
        /// to the caller.
        /// </summary>
        /// <param name="connection">the connection</param>
        /// <param name="databaseOpenRetryCount">the number of attempts to make to connect to a database</param>
        /// <param name="databaseOpenRetryInterval">the number of milliseconds to wait between each attempt</param>
        /// <param name="executeSelectOne">when true it will run 'select 1' on the connection to ensure the connection is valid, otherwise it just returns to the caller.</param>
        public static void Open(this SqlConnection connection, int databaseOpenRetryCount, int databaseOpenRetryInterval, bool executeSelectOne)
        {
            // Each attempt goes through TryConnect, so a failed attempt is logged before the retry
            // action decides whether to try again.
            new RetryDbAction(databaseOpenRetryCount, databaseOpenRetryInterval).Execute(() =>
            {
                TryConnect(connection, executeSelectOne);
            }, null);
        }

        /// <summary>
        /// Opens only a connection that is Closed; a null connection is skipped, and any failure to
        /// open is logged and swallowed, so callers must check State themselves.
        /// </summary>
        public static void EnsureOpen(this DbConnection connection)
        {
            try
            {
                if (connection != null && connection.State == ConnectionState.Closed)
                {
                    connection.Open();
                }
            }
            catch (Exception e)
            {
                _logger.ErrorException("SqlConnectionHelper: Error opening connection.", e);
            }
        }

        /// <summary>
        /// Asks the server for its edition first, so this costs one extra round trip before the
        /// drop.
        /// </summary>
        public static void DropDatabase(this SqlConnection connection, string dbName)
        {
            DropDatabase(connection, dbName, connection.IsSqlAzure());
        }

        public static void DropDatabase(this SqlConnection connection, string dbName, bool isSqlAzure)
        {
            if (string.IsNullOrEmpty(dbName))
            {
                throw new ArgumentNullException("dbName", "The database name must be specified.");
            }

            // Only outside SQL Azure are other sessions forced off first; an open session would
            // otherwise block DROP DATABASE.
            if (!isSqlAzure)
            {
                CloseAllConnectionsToDb(connection, dbName);
            }

            // A "does not exist" error is ignored so dropping is idempotent; every other SQL error
            // propagates.
            using (var cmd = new SqlCommand(GetDropDbCommand(dbName, isSqlAzure), connection))
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException e)
                {
                    // The database does not exist. We're trying to delete it anyway, so we can ignore this.
                    if (!IsDoesNotExistError(e))
                    {
                        throw;
                    }
                }
            }

            // Runs even when the drop reported success, so a database that still exists always
            // ends in FailedToDropDatabaseException.
            ValidateDatabaseDropped(connection, dbName);
        }

        /// <summary>
        /// Throws when sys.databases still lists the name; the name is passed as a parameter, not
        /// spliced into the SQL.
        /// </summary>
        private static void ValidateDatabaseDropped(SqlConnection connection, string dbName)
        {
            using (var cmd = new SqlCommand("SELECT 1 FROM [sys].[databases] where name = @dbName", connection))
            {
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.AddWithValue("@dbName", dbName);
                var result = cmd.ExecuteScalar();
                if (result != null)
                {
                    throw new FailedToDropDatabaseException(string.Format("Failed to drop database {0}", dbName));
                }
            }
        }

        /// <summary>
        /// The name appears twice, once as a bracketed identifier and once as a quoted literal, so
        /// each needs its own escaping; for example "a]b'c" becomes [a]]b'c] and 'a]b''c'.
        /// </summary>
        private static string GetDropDbCommand(string dbName, bool isSqlAzure)
        {
            if (isSqlAzure)
                return string.Format("DROP DATABASE [{0}]", EscapeIdentifier(dbName));
            else
                return string.Format("IF EXISTS (SELECT name FROM sys.databases WHERE name = '{1}') DROP DATABASE [{0}]", EscapeIdentifier(dbName), EscapeLiteral(dbName));
        }

        public static void DropLogin(this SqlConnection connection, string loginName)
        {
            if (string.IsNullOrEmpty(loginName))
            {
                throw new ArgumentNullException("loginName", "The login name must be specified.");
            }

            // Sessions for the login are killed only outside SQL Azure, matching the database drop
            // path.
            if (!connection.IsSqlAzure())
            {
                connection.KillConnectionsForLogin(loginName);
            }

            // As with databases, a missing login is treated as already dropped.
            using (var cmd = new SqlCommand(string.Format("DROP LOGIN [{0}]", EscapeIdentifier(loginName)), connection))
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException e)
                {
                    // The login does not exist. We're trying to delete it anyway, so we can ignore this.
                    if (!IsDoesNotExistError(e))
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Taking the database offline with ROLLBACK IMMEDIATE ends all other sessions and rolls
        /// back their open work, and bringing it back online lets DROP DATABASE run. SQL failures
        /// are only logged, so the drop still goes ahead.
        /// </summary>
        private static void CloseAllConnectionsToDb(this SqlConnection connection, string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
            {
                throw new ArgumentNullException("dbName", "The database name must be specified.");
            }

            var sql = string.Format(@"
IF EXISTS (SELECT name FROM sys.databases WHERE name = '{1}')
BEGIN
    ALTER DATABASE [{0}] SET OFFLINE WITH ROLLBACK IMMEDIATE
    ALTER DATABASE [{0}] SET ONLINE
END", EscapeIdentifier(dbName), EscapeLiteral(dbName));

            try
            {
                using (var cmd = new SqlCommand(sql, connection))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                _logger.WarningException(string.Format("Failed to close connections to database {0}", dbName), ex);
            }
        }

        /// <summary>
        /// The comparison is exact and case-sensitive; any other edition string, or a null result,
        /// counts as not Azure.
        /// </summary>
        public static bool IsSqlAzure(this SqlConnection connection)
        {
            using (var cmd = new SqlCommand("SELECT SERVERPROPERTY('edition')", connection))
            {
                var result = (string)cmd.ExecuteScalar();
                return result == "SQL Azure";
            }
        }

        /// <summary>
        /// This is an iterator, so nothing runs until enumeration begins, and the connection stays
        /// open until enumeration ends or the enumerator is disposed. Enumerating twice runs the
        /// query twice.
        /// </summary>
        public static IEnumerable<T> ReadData<T>(string connectionString, string query, Func<SqlDataReader, T> code)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                // This is redundant with the constructor argument, but harmless.
                cmd.Connection = conn;
                cmd.CommandType = CommandType.Text;
                conn.Open();

                SqlDataReader rdr = cmd.ExecuteReader();

                try
                {
                    while (rdr.Read())
                        yield return code(rdr);
                }
                finally
                {
                    // The reader is closed even when the consumer stops enumerating early.
                    rdr.Close();
                }
            }
        }

        /// <summary>
        /// Opens only when the connection is not already Open. When ensureValidConnection is set, a
        /// round trip with "select 1" proves the connection actually works.
        /// </summary>
        private static void TryConnect(SqlConnection connection, bool ensureValidConnection)
        {
            try
            {
                if (connection == null)
                {
                    throw new ArgumentNullException("connection");
                }

                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                if (ensureValidConnection)
                {
                    using (var cmd = new SqlCommand("select 1", connection))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (ArgumentNullException exception)
            {
                _logger.ErrorException("SqlConnectionHelper - Connection is null", exception);
                // All three handlers rethrow, so the retry action sees every failure.
                throw;
            }
            catch (SqlException exception)
            {
                var message = string.Format("SqlConnectionHelper: Failed to connect to SQL database '{0}' on server '{1}'",
                    connection.Database,
                    connection.DataSource);
                _logger.ErrorException(message, exception);
                throw;
            }
            catch (Exception ex)
            {
                // If there is some other exception, make sure connection is closed... and rethrow.
                var message = string.Format("Failed to connect to SQL database '{0}' on server '{1}'",
                    connection.Database,
                    connection.DataSource);
                _logger.ErrorException(message, ex);

                // Only the generic path closes the connection, leaving it closed for the next
                // retry attempt.
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }

                throw;
            }
        }

        /// <summary>
        /// This matches on the English message text, so a localized server message or different
        /// wording will not match and the error will propagate.
        /// </summary>
        private static bool IsDoesNotExistError(SqlException ex)
        {
            return ex.Message.IndexOf("because it does not exist or you do not have permission") != -1;
        }

        /// <summary>
        /// Doubling ] keeps the name inside the [ ] delimiters.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Doubling ' keeps the value inside the '...' literal.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
