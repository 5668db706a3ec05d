/*
 * Runs one SQL statement per call against SQL Server. Each call opens its own connection and
 * disposes it and the command before returning. Callers can configure the command first, get the
 * affected-row count, read results through a callback or fetch a single typed value.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace AR.Cloud.Common.Utility
{
    public static class SqlHelper
    {
        public static void ExecuteSqlServerDbStatement(string connectionString, string statement,
            Action<SqlCommand> sqlCommandCode)
        {
            using (var sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();

                using (var sqlCommand = new SqlCommand(statement, sqlConnection))
                {
                    // The callback runs before execution, for example to add parameters. The row
                    // count from ExecuteNonQuery is discarded.
                    sqlCommandCode.Invoke(sqlCommand);
                    
                    sqlCommand.ExecuteNonQuery();
                }
            }
        }

        public static int ExecuteSqlServerDbStatement(string connectionString, string statement)
        {
            using (var sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();

                using (var sqlCommand = new SqlCommand(statement, sqlConnection))
                {
                    // Returns the number of rows affected, or -1 for statements such as SELECT.
                    return sqlCommand.ExecuteNonQuery(); 
                }
            }
        }

        public static void ExecuteSqlServerDbReader(string connectionString, string statement,
            Action<SqlDataReader> readerAction)
        {
            using (var sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();

                using (var sqlCommand = new SqlCommand(statement, sqlConnection))
                {
                    // The reader is only usable inside the callback, because the connection closes
                    // as soon as the callback returns.
                    readerAction.Invoke(sqlCommand.ExecuteReader());
                }
            }
        }

        public static T ExecuteScalarOnSqlServer<T>(string connectionString, string statement)
         
        {
            using (var sqlConnection = new SqlConnection(connectionString))
            {
                sqlConnection.Open();

                using (var sqlCommand = new SqlCommand(statement, sqlConnection))
                {
                    sqlCommand.CommandType = CommandType.Text;
                    return sqlCommand.ExecuteScalar<T>();
                }
            }
        }


        public static T ExecuteScalar<T>(this SqlCommand sqlCommand)
        {
            var result = sqlCommand.ExecuteScalar();
            if (result == null || result == DBNull.Value)
            {
                return default(T);
            }

            // The value is unboxed directly, so T must be the exact column type: a bigint column
            // read as int throws InvalidCastException. No rows or a SQL NULL give default(T).
            return (T)result;
        }
    }
}
