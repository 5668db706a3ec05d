// Stand-in for the SQL Server Compact EF Core provider: the provider options, handed on to EF Core's SQLite provider.
namespace EFCore.SqlCe.Infrastructure
{
    using Microsoft.EntityFrameworkCore.Infrastructure;

    public class SqlCeDbContextOptionsBuilder
    {
        private readonly SqliteDbContextOptionsBuilder _sqlite;

        public SqlCeDbContextOptionsBuilder(SqliteDbContextOptionsBuilder sqlite)
        {
            _sqlite = sqlite;
        }

        /// <summary>
        /// Null comparisons follow SQL semantics instead of C# semantics.
        /// </summary>
        public virtual SqlCeDbContextOptionsBuilder UseRelationalNulls(bool useRelationalNulls = true)
        {
            _sqlite.UseRelationalNulls(useRelationalNulls);
            return this;
        }
    }
}
