// Stand-in for SQL Server Compact 4.0: a connection to a database file, over Microsoft.Data.Sqlite.
namespace System.Data.SqlServerCe
{
    using System.Data.Common;
    using Microsoft.Data.Sqlite;

    public sealed class SqlCeConnection : SqliteConnection
    {
        public SqlCeConnection(string connectionString)
            : base(SqlCeFile.ToSqlite(connectionString))
        {
        }

        /// <summary>
        /// Opens the file; a missing file, a file that is no database of this format, or one of the
        /// earlier format fails as SQL Server Compact fails.
        /// </summary>
        public override void Open()
        {
            long version;
            try
            {
                base.Open();
                version = SqlCeFile.GetVersion(this);
            }
            catch (SqliteException ex)
            {
                Close();
                throw SqlCeFile.MapError(ex, DataSource);
            }

            if (version != SqlCeFile.Version40)
            {
                Close();
                throw new SqlCeInvalidDatabaseFormatException(version == SqlCeFile.Version35
                    ? SqlCeFile.EarlierVersionMessage
                    : $"The file is not a valid database file. [ Data Source = {DataSource} ]");
            }
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }
    }
}
