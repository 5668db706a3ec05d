/*
 * Checks how the factory picks a database file wrapper and how LocalDb validation refuses .mdf
 * files, and follows a SQL CE company file through its lifecycle: creation, scripting, version
 * stamping, read-only access, recreation and deletion. Each test gets its own CompanyFileFolder,
 * whose file comes from CreateCompanyFile with two version rows and an Account table. Scalar runs
 * one statement on a connection handed over by the wrapper and disposes that connection.
 */
namespace Brivodex.Tests.Part002
{
    using System;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using AR.Common.Database;
    using Xunit;

    /// <summary>
    /// The wrapper for a company file and the SQL CE file lifecycle through 004.
    /// </summary>
    public class CompanyFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets a fresh temporary
        /// folder, which Dispose deletes.
        /// </summary>
        private readonly CompanyFileFolder _files = new CompanyFileFolder();

        /// <summary>
        /// A .myox file always gets the SQL CE wrapper; a .mdf file gets LocalDb only when SQL
        /// Express is allowed and otherwise falls back to SQL CE.
        /// </summary>
        [Theory]
        [InlineData(false, "Acme.myox", typeof(SqlCeFileWrapper))]
        [InlineData(true, "Acme.myox", typeof(SqlCeFileWrapper))]
        [InlineData(true, "Acme.mdf", typeof(SqlExpressLocalDbFileWrapper))]
        [InlineData(false, "Acme.mdf", typeof(SqlCeFileWrapper))]
        public void FactoryPicksTheWrapperByExtensionAndPermission(bool sqlExpressAllowed, string file, Type expected)
        {
            Assert.IsType(expected, DbFileWrapperFactory.CreateDbFileWrapper(sqlExpressAllowed, file));
        }

        [Fact]
        public void ValidationRefusesALocalDbFileWhenSqlExpressIsNotAllowed()
        {
            // These two calls must not throw; only an .mdf path with SQL Express not allowed does,
            // and the exception carries the path in Instance.
            LocalDbCompanyFileValidationProvider.ValidateCfConnection(@"C:\Data\Acme.mdf", true);
            LocalDbCompanyFileValidationProvider.ValidateCfConnection(@"C:\Data\Acme.myox", false);
            var ex = Assert.Throws<BrivodexSQLException>(() => LocalDbCompanyFileValidationProvider.ValidateCfConnection(@"C:\Data\Acme.mdf", false));
            Assert.Equal(@"C:\Data\Acme.mdf", ex.Instance);
        }

        [Fact]
        public void CompanyFileIsCreatedScriptedStampedAndDeleted()
        {
            var wrapper = _files.CreateCompanyFile();
            Assert.True(wrapper.DatabaseExists());

            // Only the row with SchemaMajorVersion 2 is expected to take the new version and mask;
            // the major-1 row keeps its seeded values.
            wrapper.SetProductVersionAndFeatureSetMask(new Version(2021, 2, 0, 0), 7);

            Assert.Equal("2021.2.0.0|7", Scalar(wrapper.GetReadOnlyDbConnection(), "SELECT [ProductVersion] || '|' || [FeatureSetMask] FROM [DbVersionInfo] WHERE [SchemaMajorVersion] = 2"));
            Assert.Equal("2019.1.0.0|0", Scalar(wrapper.GetReadOnlyDbConnection(), "SELECT [ProductVersion] || '|' || [FeatureSetMask] FROM [DbVersionInfo] WHERE [SchemaMajorVersion] = 1"));
            wrapper.DeleteDatabase();
            Assert.False(wrapper.DatabaseExists());
            // Deleting a file that is already gone throws BrivodexSQLException.
            Assert.Throws<BrivodexSQLException>(() => wrapper.DeleteDatabase());
        }

        [Fact]
        public void CreatingOverAnExistingFileStartsAnEmptyDatabase()
        {
            var wrapper = _files.CreateCompanyFile();
            // Creating again over the existing file leaves an empty database, so querying the
            // seeded table throws.
            wrapper.CreateDatabase();
            Assert.Throws<SqlCeException>(() => Scalar(wrapper.GetDbConnection(), "SELECT COUNT(*) FROM [DbVersionInfo]"));
        }

        [Fact]
        public void ReadOnlyConnectionRefusesWrites()
        {
            var wrapper = _files.CreateCompanyFile();
            Assert.Throws<SqlCeException>(() => Scalar(wrapper.GetReadOnlyDbConnection(), "DELETE FROM [DbVersionInfo]"));
            // After the refused delete, both seeded rows remain; COUNT(*) comes back as a long.
            Assert.Equal(2L, Scalar(wrapper.GetDbConnection(), "SELECT COUNT(*) FROM [DbVersionInfo]"));
        }

        [Fact]
        public void ScriptsSplitOnlyOnGoLines()
        {
            var wrapper = _files.CreateCompanyFile();
            // Lowercase "go" with CRLF and "GO" with LF both act as separators; otherwise the two
            // statements would run as one batch and the insert would not happen.
            wrapper.ExecuteScripts(new[] { "CREATE TABLE [CATEGORY] ([Name] NVARCHAR(20))\r\ngo\r\nINSERT INTO [CATEGORY] ([Name]) VALUES (N'GOODS')\nGO" });
            Assert.Equal("GOODS", Scalar(wrapper.GetDbConnection(), "SELECT [Name] FROM [CATEGORY]"));
        }

        [Fact]
        public void BridgeRethrowsTheProviderErrorAndRefusesUnknownMethods()
        {
            var wrapper = _files.CreateCompanyFile();
            // The bridge calls the provider method by name; creating over an existing file
            // rethrows SqlCeException, and an unknown name gives MissingMethodException.
            Assert.Throws<SqlCeException>(() => SQLCeExtension.Execute<object>("CreateSQLCompactDatabase", wrapper.ConnectionString));
            Assert.Throws<MissingMethodException>(() => SQLCeExtension.Execute<object>("NoSuchMethod"));
        }

        public void Dispose()
        {
            _files.Dispose();
        }

        /// <summary>
        /// Scalar disposes the connection it is given, so every call needs a new connection from
        /// the wrapper.
        /// </summary>
        internal static object Scalar(DbConnection connection, string sql)
        {
            using (connection)
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return command.ExecuteScalar();
                }
            }
        }
    }
}
