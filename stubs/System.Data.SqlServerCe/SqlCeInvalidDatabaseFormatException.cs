// Stand-in for SQL Server Compact 4.0: raised when a file is not a database of this format.
namespace System.Data.SqlServerCe
{
    public class SqlCeInvalidDatabaseFormatException : SqlCeException
    {
        public SqlCeInvalidDatabaseFormatException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
