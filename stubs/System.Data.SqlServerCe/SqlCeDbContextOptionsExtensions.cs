// Stand-in for the SQL Server Compact EF Core provider: UseSqlCe hands the connection on to EF Core's SQLite provider.
namespace Microsoft.EntityFrameworkCore
{
    using System;
    using System.Data.Common;
    using EFCore.SqlCe.Infrastructure;

    public static class SqlCeDbContextOptionsExtensions
    {
        public static DbContextOptionsBuilder UseSqlCe(this DbContextOptionsBuilder optionsBuilder, DbConnection connection, Action<SqlCeDbContextOptionsBuilder> sqlCeOptionsAction = null)
        {
            return optionsBuilder.UseSqlite(connection, sqlite => sqlCeOptionsAction?.Invoke(new SqlCeDbContextOptionsBuilder(sqlite)));
        }
    }
}
