namespace Brivodex.Tests.Part004
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using Brivodex.SqlServer.Compact;
    using Brivodex.Tests.Part002;
    using Microsoft.Data.Sqlite;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Xunit;

    /// <summary>
    /// The 004 side of the company file: script tasks, bulk insert, EF Core options, upgrade.
    /// </summary>
    public class CompactServiceTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, removed in
        /// Dispose.
        /// </summary>
        private readonly CompanyFileFolder _files = new CompanyFileFolder();

        [Fact]
        public void TaskSubstitutesParametersAndReportsCompletion()
        {
            var wrapper = _files.CreateCompanyFile();
            var completed = new List<SQLTaskEventArgs>();
            var task = new SQLTask
            {
                DatabaseName = wrapper.FilePath,
                Name = "rename",
                Parameters = new Dictionary<string, string> { { "Version", "2022.1" }, { "Major", "2" } }
            };
            task.TaskCompleted += (sender, e) => completed.Add(e);
            // Each $(Name) token is replaced from Parameters, which turns the statement into SET
            // [ProductVersion] = N'2022.1' WHERE [SchemaMajorVersion] = 2. GO ends a batch.
            task.AddScripts(new[] { "UPDATE [DbVersionInfo] SET [ProductVersion] = N'$(Version)' WHERE [SchemaMajorVersion] = $(Major)\nGO\n" });

            Assert.True(task.Execute());

            // TaskCompleted fires once and carries the task's name and its success.
            Assert.Equal("rename", completed.Single().Name);
            Assert.True(completed.Single().Successful);
            Assert.Equal("2022.1", CompanyFileTests.Scalar(wrapper.GetDbConnection(), "SELECT [ProductVersion] FROM [DbVersionInfo] WHERE [SchemaMajorVersion] = 2"));
        }

        [Fact]
        public void InsertKeepsRecordValuesFromRowToRow()
        {
            var wrapper = _files.CreateCompanyFile();
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Balance", typeof(decimal));
            table.Rows.Add("Cash", 100.5m);
            table.Rows.Add("Bank", 2500m);

            // Only the first row sets ordinal 3, yet the expected result shows IsActive 1 on both
            // rows. The record is reused from row to row and keeps the values set for earlier
            // rows. AccountID 1 and 2 are generated by the table.
            SQLCompactService.InsertDataToTableWithAction(wrapper.GetDbConnection(), "Account", table, (record, row) =>
            {
                record.SetString(1, (string)row["Name"]);
                record.SetDecimal(2, (decimal)row["Balance"]);
                if (row.Table.Rows.IndexOf(row) == 0)
                {
                    record.SetBoolean(3, true);
                }
            });

            // group_concat with '|' joins the rows into one SQLite scalar, in insert order.
            Assert.Equal("1 Cash 100.5 1|2 Bank 2500 1", CompanyFileTests.Scalar(wrapper.GetDbConnection(), "SELECT group_concat([AccountID] || ' ' || [Name] || ' ' || [Balance] || ' ' || [IsActive], '|') FROM [Account]"));
        }

        [Fact]
        public void DbContextOptionsUseTheCompanyFileWithRelationalNulls()
        {
            var wrapper = _files.CreateCompanyFile();
            var builder = new DbContextOptionsBuilder<VersionContext>();
            SQLCompactService.BuildDbContextOptions(builder, wrapper.GetDbConnection());

            // Relational nulls must be on. The query itself filters out rows whose ProductVersion
            // is null, leaving two versions in major-version order.
            Assert.True(builder.Options.Extensions.OfType<RelationalOptionsExtension>().Single().UseRelationalNulls);
            using (var context = new VersionContext(builder.Options))
            {
                Assert.Equal(new[] { "2019.1.0.0", "2020.1.0.0" }, context.Versions.Where(v => v.ProductVersion != null).OrderBy(v => v.SchemaMajorVersion).Select(v => v.ProductVersion).ToArray());
            }
        }

        [Fact]
        public void DbContextOptionsLeaveOtherConnectionsAlone()
        {
            var builder = new DbContextOptionsBuilder();
            // A plain in-memory SqliteConnection that did not come from a company file leaves the
            // builder unconfigured.
            SQLCompactService.BuildDbContextOptions(builder, new SqliteConnection("Data Source=:memory:"));
            Assert.False(builder.IsConfigured);
        }

        [Fact]
        public void EarlierFormatFileIsUpgraded()
        {
            var path = _files.CreateCompanyFile().FilePath;
            Assert.False(SQLCompactService.IsUpgradeRequired(path));
            using (var connection = new SqliteConnection("Data Source=" + path))
            {
                connection.Open();
                // Setting user_version to 35 marks the file as the earlier format. The upgrade
                // then clears the flag.
                new SqliteCommand("PRAGMA user_version = 35", connection).ExecuteNonQuery();
            }

            Assert.True(SQLCompactService.IsUpgradeRequired(path));
            SQLCompactService.EnsureVersion40ByFilePath(path);
            Assert.False(SQLCompactService.IsUpgradeRequired(path));
        }

        [Fact]
        public void FilesOfUnknownFormatAreLeftAlone()
        {
            var garbage = _files.PathOf("garbage.myox");
            // The file holds 4096 'x' characters, so it is not a database. Neither it nor the
            // missing path is reported as needing an upgrade. The upgrade call changes neither:
            // the content stays the same and no file is created.
            File.WriteAllText(garbage, new string('x', 4096));
            var missing = _files.PathOf("missing.myox");

            Assert.False(SQLCompactService.IsUpgradeRequired(garbage));
            Assert.False(SQLCompactService.IsUpgradeRequired(missing));
            SQLCompactService.EnsureVersion40ByFilePath(garbage);
            SQLCompactService.EnsureVersion40ByFilePath(missing);
            Assert.Equal(new string('x', 4096), File.ReadAllText(garbage));
            Assert.False(File.Exists(missing));
        }

        public void Dispose()
        {
            _files.Dispose();
        }

        /// <summary>
        /// Maps DbVersionInfo with RecordID as its key, and the other properties to columns of the
        /// same names, for the options test.
        /// </summary>
        public class VersionContext : DbContext
        {
            public VersionContext(DbContextOptions options)
                : base(options)
            {
            }

            public DbSet<VersionInfo> Versions { get; set; }

            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                modelBuilder.Entity<VersionInfo>().ToTable("DbVersionInfo").HasKey(v => v.RecordID);
            }
        }

        public class VersionInfo
        {
            public int RecordID { get; set; }

            public int SchemaMajorVersion { get; set; }

            public string ProductVersion { get; set; }
        }
    }
}
