// Stand-in for SQL Server Compact 4.0: a table opened by a TableDirect command, for inserting rows.
namespace System.Data.SqlServerCe
{
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Data.Sqlite;

    /// <summary>
    /// The library's SqlCeResultSet is a data reader that can also scroll, read, update and delete
    /// rows; this stub only inserts them.
    /// </summary>
    public class SqlCeResultSet : IDisposable
    {
        private readonly SqliteConnection _connection;
        private readonly string _table;
        private readonly string[] _columns;

        internal SqlCeResultSet(SqliteConnection connection, string table)
        {
            _connection = connection;
            _table = table.Trim('[', ']');
            var columns = new List<string>();
            using (var command = new SqliteCommand("SELECT name FROM pragma_table_info($table) ORDER BY cid", connection))
            {
                command.Parameters.AddWithValue("$table", _table);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        columns.Add(reader.GetString(0));
                    }
                }
            }

            if (columns.Count == 0)
            {
                throw new SqlCeException($"The specified table does not exist. [ {_table} ]");
            }

            _columns = columns.ToArray();
        }

        /// <summary>
        /// A record whose ordinals are the table's columns in their defined order.
        /// </summary>
        public SqlCeUpdatableRecord CreateRecord()
        {
            return new SqlCeUpdatableRecord(_columns.Length);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            var ordinals = Enumerable.Range(0, _columns.Length).Where(i => record.IsSet[i]).ToList();
            using (var command = _connection.CreateCommand())
            {
                command.CommandText = ordinals.Count == 0
                    ? $"INSERT INTO {Quote(_table)} DEFAULT VALUES"
                    : $"INSERT INTO {Quote(_table)} ({string.Join(", ", ordinals.Select(i => Quote(_columns[i])))}) VALUES ({string.Join(", ", ordinals.Select(i => "$p" + i))})";
                foreach (var i in ordinals)
                {
                    command.Parameters.AddWithValue("$p" + i, record.Values[i]);
                }

                try
                {
                    command.ExecuteNonQuery();
                }
                catch (SqliteException ex)
                {
                    throw SqlCeFile.MapError(ex, _connection.DataSource);
                }
            }
        }

        /// <summary>
        /// Empty in this stub, unlike the library's result set, which closes its reader on Dispose;
        /// here each Insert runs and disposes its own command.
        /// </summary>
        public void Dispose()
        {
        }

        private static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
