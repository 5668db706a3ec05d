// Stand-in for SQL Server Compact 4.0: how a TableDirect result set is opened.
namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2
    }
}
