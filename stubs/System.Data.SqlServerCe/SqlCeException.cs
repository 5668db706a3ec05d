// Stand-in for SQL Server Compact 4.0: the engine's error, carrying the SQLite error it maps.
namespace System.Data.SqlServerCe
{
    using System.Data.Common;

    public class SqlCeException : DbException
    {
        public SqlCeException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
