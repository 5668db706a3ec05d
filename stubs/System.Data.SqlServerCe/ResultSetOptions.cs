// Stand-in for SQL Server Compact 4.0: how a TableDirect result set is opened.
namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        Updatable = 1,
        Scrollable = 2
    }
}
