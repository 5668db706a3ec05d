// Stand-in for SQL Server Compact 4.0: a command over Microsoft.Data.Sqlite; T-SQL text is rewritten
// for SQLite, TableDirect opens a table as an updatable result set, errors come as SqlCeException.
namespace System.Data.SqlServerCe
{
    using System.Data.Common;
    using Microsoft.Data.Sqlite;

    public sealed class SqlCeCommand : SqliteCommand
    {
        private CommandType _commandType = CommandType.Text;

        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = TSqlRewriter.ToSqlite(value); }
        }

        /// <summary>
        /// Text or TableDirect (CommandText then names a table).
        /// </summary>
        public override CommandType CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            if (CommandType != CommandType.TableDirect)
            {
                throw new NotSupportedException("Only TableDirect commands open a result set here.");
            }

            return Map(() => new SqlCeResultSet(Connection, CommandText));
        }

        public override int ExecuteNonQuery()
        {
            return Map(() => base.ExecuteNonQuery());
        }

        public override object ExecuteScalar()
        {
            return Map(() => base.ExecuteScalar());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Map(() => base.ExecuteDbDataReader(behavior));
        }

        private T Map<T>(Func<T> execute)
        {
            try
            {
                return execute();
            }
            catch (SqliteException ex)
            {
                throw SqlCeFile.MapError(ex, Connection?.DataSource);
            }
        }
    }
}
