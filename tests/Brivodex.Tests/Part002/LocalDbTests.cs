/*
 * Tests the connection strings and unopened connections that SqlExpressLocalDbFileWrapper builds
 * for a LocalDB data file. Each one is parsed back through SqlConnectionStringBuilder so that
 * single keywords can be checked. One test sets the LocalDB version environment variable and
 * clears it in a finally block, so the default instance name comes back for the tests that follow.
 */
namespace Brivodex.Tests.Part002
{
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using AR.Common.Database;
    using Xunit;

    /// <summary>
    /// LocalDB has no server here; its connection strings are tested.
    /// </summary>
    public class LocalDbTests
    {
        /// <summary>
        /// Only the path is used. Nothing here opens a connection, so the file never has to exist.
        /// </summary>
        private static readonly string DataFile = Path.Combine(Path.GetTempPath(), "Acme.mdf");

        [Fact]
        public void ConnectionStringsAttachTheFileAsItsOwnCatalog()
        {
            // The catalog is the file name without its extension, "Acme". The log file sits beside
            // the data file as "Acme_log.ldf".
            var readWrite = new SqlConnectionStringBuilder(SqlExpressLocalDbFileWrapper.GetConnectionString(DataFile));
            Assert.Equal(@"(LocalDb)\MSSQLLocalDB", readWrite.DataSource);
            Assert.Equal("Acme", readWrite.InitialCatalog);
            Assert.Equal(DataFile, readWrite.AttachDBFilename);
            Assert.False(readWrite.Pooling);
            Assert.Equal("master", new SqlConnectionStringBuilder(SqlExpressLocalDbFileWrapper.GetConnectionStringToMaster()).InitialCatalog);
            Assert.Equal(Path.Combine(Path.GetTempPath(), "Acme_log.ldf"), SqlExpressLocalDbFileWrapper.GetLogFilePath(DataFile));
        }

        [Fact]
        public void ReadOnlyConnectionIsAValidSqlClientConnection()
        {
            // The cast checks that the connection returned is a SqlConnection. Passing true asks
            // for ReadOnly intent, and leaving it out gives ReadWrite.
            var readOnly = (SqlConnection)SqlExpressLocalDbFileWrapper.GetDbConnection(DataFile, true);
            Assert.Equal(ApplicationIntent.ReadOnly, new SqlConnectionStringBuilder(readOnly.ConnectionString).ApplicationIntent);
            Assert.Equal(ApplicationIntent.ReadOnly, new SqlConnectionStringBuilder(new SqlExpressLocalDbFileWrapper(DataFile).GetReadOnlyDbConnection().ConnectionString).ApplicationIntent);
            Assert.Equal(ApplicationIntent.ReadWrite, new SqlConnectionStringBuilder(SqlExpressLocalDbFileWrapper.GetDbConnection(DataFile).ConnectionString).ApplicationIntent);
        }

        [Fact]
        public void WrapperKeepsThePathGivenWithAConnectionString()
        {
            // The connection string names a different server, yet the attached file is still the
            // path given separately.
            var wrapper = new SqlExpressLocalDbFileWrapper("Server=(localdb)\\Other", DataFile);
            Assert.Equal(DataFile, new SqlConnectionStringBuilder(wrapper.GetConnectionString()).AttachDBFilename);
        }

        [Fact]
        public void InstanceConnectionStringFollowsTheLocalDbVersionVariable()
        {
            // The instance method writes "(localdb)" in lower case, while the static
            // GetConnectionString writes "(LocalDb)". Assert.Equal compares case, so each test
            // expects its own form.
            Environment.SetEnvironmentVariable(LocalDbTestEnvironmentVariables.LOCAL_DB_VERSION, "ProjectsV13");
            try
            {
                Assert.Equal(@"(localdb)\ProjectsV13", new SqlConnectionStringBuilder(new SqlExpressLocalDbFileWrapper(DataFile).GetConnectionString()).DataSource);
            }
            finally
            {
                Environment.SetEnvironmentVariable(LocalDbTestEnvironmentVariables.LOCAL_DB_VERSION, null);
            }

            // With the variable unset again, the instance falls back to MSSQLLocalDB.
            Assert.Equal(@"(localdb)\MSSQLLocalDB", new SqlConnectionStringBuilder(new SqlExpressLocalDbFileWrapper(DataFile).GetConnectionString()).DataSource);
        }
    }
}
