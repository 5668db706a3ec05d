/*
 * Wraps SQL Server Compact work behind static calls: creating a database file, opening
 * connections, running script batches through SQLTask, setting up Entity Framework Core options,
 * bulk inserting rows and upgrading old files through SqlCeUpgrader. No state is kept between
 * calls; each takes its own connection string, path or connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlServerCe;
using AR.Common.Database;
using EFCore.SqlCe.Infrastructure;
using Microsoft.EntityFrameworkCore;

namespace Brivodex.SqlServer.Compact
{
    public class SQLCompactService
    {
        public static void CreateSQLCompactDatabase(string ConnectionString)
        {
            using (var en = new SqlCeEngine(ConnectionString))
            {
                en.CreateDatabase();
            }
        }

        public static DbConnection GetDbConnection(string ConnectionString)
        {
            return new SqlCeConnection(ConnectionString);
        }

        public static void ExecuteScriptsBySQLTask(IEnumerable<string> scripts, string filePath, string taskName)
        {
            // DatabaseName takes the file path, and SQLTask builds its own connection string from
            // it.
            var task = new SQLTask
            {
                DatabaseName = filePath,
                Name = taskName
            };

            task.AddScripts(scripts);
            task.Execute();
        }

        public static void BuildDbContextOptions(DbContextOptionsBuilder builder, DbConnection connection)
        {
            // For any other connection type the builder is left unchanged, so the caller must
            // configure a provider itself.
            if (connection is SqlCeConnection)
            {
                builder.UseSqlCe(connection, c => { c.UseRelationalNulls(); });
            }
        }

        public static void InsertDataToTableWithAction(DbConnection dbConnection, string tableName, DataTable sourceTable,
            Action<ISqlCeUpdatableRecord, DataRow> action)
        {
            // The cast throws for anything but a SqlCeConnection, and the using disposes the
            // caller's connection once the insert ends.
            using (var connection = (SqlCeConnection) dbConnection)
            {
                connection.Open();
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = tableName;
                    // TableDirect opens the table named in CommandText directly, with no query,
                    // giving an updatable cursor that Insert can write to.
                    cmd.CommandType = CommandType.TableDirect;

                    using (var resultSet = cmd.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Scrollable))
                    {
                        // One record is created and reused. For each row, the action writes fields
                        // by ordinal through the wrapper, then Insert stores the record's current
                        // values as a new row. An empty sourceTable inserts nothing.
                        var record = resultSet.CreateRecord();
                        var wrapper = new SqlCeUpdatableRecordWrapper(record);

                        foreach (DataRow row in sourceTable.Rows)
                        {
                            action(wrapper, row);
                            resultSet.Insert(record);
                        }
                    }
                }
                connection.Close();
            }
        }

        public static void EnsureVersion40ByFilePath(string filePath)
        {
            SqlCeUpgrader.EnsureVersion40ByFilePath(filePath);
        }

        public static bool IsUpgradeRequired(string filePath)
        {
            return SqlCeUpgrader.IsUpgradeRequired(filePath);
        }
    }
}
