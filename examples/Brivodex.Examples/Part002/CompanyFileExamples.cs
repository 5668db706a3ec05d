/*
 * Console commands that work on company-file databases given by path: choosing a file wrapper,
 * creating a SQL Server Compact file and running scripts on it, running a parameterised script,
 * bulk inserting rows, reading the version table through ADO.NET and through EF Core, upgrading an
 * earlier file format, and building LocalDB connection strings. Wrappers supply the connections,
 * script execution and version stamping. Create and Insert then read their results back through
 * read-only connections, and Create shares PrintVersions for that. VersionContext and VersionInfo
 * map the DbVersionInfo table for the EF Core read. Arguments are read by index without usage
 * checks.
 */
namespace Brivodex.Examples.Part002
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using AR.Common.Database;
    using Brivodex.SqlServer.Compact;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// Company-file databases (parts 002 and 004): each command takes a file path and scripts or values.
    /// </summary>
    public static class CompanyFileExamples
    {
        /// <summary>
        /// companyfile-wrapper PATH [sql-express]: the wrapper picked for the file and the type check.
        /// </summary>
        public static int Wrapper(string[] args)
        {
            // Only the exact, case-sensitive text sql-express enables the SQL Express option; any
            // other second argument leaves it false.
            var sqlExpressAllowed = args.Length > 1 && args[1] == "sql-express";
            // The same flag goes to the factory and to the validation below, so the wrapper choice
            // and the type check are made under one setting.
            var wrapper = DbFileWrapperFactory.CreateDbFileWrapper(sqlExpressAllowed, args[0]);
            Console.WriteLine("wrapper: " + wrapper.GetType().Name + " (" + wrapper.GetFileExtension() + ")");
            Console.WriteLine("connection string: " + wrapper.GetConnectionString());
            // Only BrivodexSQLException is reported as a refusal; any other exception from the
            // validation escapes and ends the command.
            try
            {
                LocalDbCompanyFileValidationProvider.ValidateCfConnection(args[0], sqlExpressAllowed);
                Console.WriteLine("valid for this database type");
            }
            catch (BrivodexSQLException ex)
            {
                Console.WriteLine("refused: " + ex.Message);
            }

            return 0;
        }

        /// <summary>
        /// companyfile-create PATH VERSION MASK SCRIPT...: creates the file, runs the scripts, stamps the
        /// product version and feature mask, reads the versions back read-only and tries a write there.
        /// </summary>
        public static int Create(string[] args)
        {
            // This command always uses the SQL Server Compact wrapper, whatever the file's
            // extension.
            var wrapper = new SqlCeFileWrapper(args[0]);
            Console.WriteLine("exists before: " + wrapper.DatabaseExists());
            // The database is created before any script runs, since the scripts execute against
            // the file.
            wrapper.CreateDatabase();
            Console.WriteLine("created: " + wrapper.FilePath);
            // Select is deferred, so each script file is read only when ExecuteScripts enumerates
            // the sequence, in argument order; an unreadable file throws from inside that call.
            wrapper.ExecuteScripts(args.Skip(3).Select(File.ReadAllText));
            // The count comes from the arguments: PATH VERSION MASK SCRIPT1 SCRIPT2 gives 5 - 3 =
            // 2.
            Console.WriteLine("ran " + (args.Length - 3) + " script(s)");
            // Version.Parse needs at least major.minor, such as 1.0, and the mask is a plain
            // integer under the invariant culture; the stamp is written after the scripts have
            // run.
            wrapper.SetProductVersionAndFeatureSetMask(Version.Parse(args[1]), int.Parse(args[2], CultureInfo.InvariantCulture));
            using (var connection = wrapper.GetReadOnlyDbConnection())
            {
                connection.Open();
                // The read-back queries DbVersionInfo by name, so a table of that name must exist
                // in the file at this point or the reader throws.
                PrintVersions(connection);
                // The DELETE probes the read-only connection: a DbException is printed as the
                // refusal, while any other exception type ends the command.
                try
                {
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "DELETE FROM [DbVersionInfo]";
                        command.ExecuteNonQuery();
                    }
                }
                catch (DbException ex)
                {
                    Console.WriteLine("read-only connection refused a write: " + ex.GetType().Name + ": " + ex.Message);
                }
            }

            return 0;
        }

        /// <summary>
        /// companyfile-task PATH SCRIPT KEY=VALUE...: runs a script with $(KEY) parameters on an existing file.
        /// </summary>
        public static int Task(string[] args)
        {
            // DatabaseName is the file path and Name is the script's file name without its folder.
            // Each KEY=VALUE is split at the first '=' only, so A=x=y gives key A and value x=y;
            // an argument without '=' throws IndexOutOfRangeException, and a repeated key makes
            // ToDictionary throw ArgumentException.
            var task = new SQLTask
            {
                DatabaseName = args[0],
                Name = Path.GetFileName(args[1]),
                Parameters = args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1])
            };
            // The handler is attached before Execute so the completion of this run is printed.
            task.TaskCompleted += (sender, e) => Console.WriteLine("task " + e.Name + " completed, successful: " + e.Successful);
            // Unlike Create, the script file is read at once here, because the array is built
            // before AddScripts is called.
            task.AddScripts(new[] { File.ReadAllText(args[1]) });
            task.Execute();
            return 0;
        }

        /// <summary>
        /// companyfile-insert PATH NAME=BALANCE...: bulk-inserts accounts into the Account table.
        /// </summary>
        public static int Insert(string[] args)
        {
            // The DataTable only carries the parsed values; the callback below copies them into
            // the insert records field by field.
            var table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Balance", typeof(decimal));
            // Split('=') has no limit, so Cash=10=5 keeps 10 as the balance and drops the rest; an
            // argument without '=' throws IndexOutOfRangeException.
            foreach (var pair in args.Skip(1).Select(a => a.Split('=')))
            {
                // Values are added in column order, Name then Balance, and the balance must use a
                // period as decimal point, such as 12.50.
                table.Rows.Add(pair[0], decimal.Parse(pair[1], CultureInfo.InvariantCulture));
            }

            var wrapper = new SqlCeFileWrapper(args[0]);
            // For each DataTable row the callback fills one record: ordinals 1 and 2 from Name and
            // Balance, ordinal 3 set to true and ordinal 4 to today's date for every row, with
            // ordinal 0 left unset.
            SQLCompactService.InsertDataToTableWithAction(wrapper.GetDbConnection(), "Account", table, (record, row) =>
            {
                record.SetString(1, (string)row["Name"]);
                record.SetDecimal(2, (decimal)row["Balance"]);
                record.SetBoolean(3, true);
                record.SetDateTime(4, DateTime.Today);
            });
            // The count is the number of DataTable rows handed to the insert, not a count read
            // from the file.
            Console.WriteLine("inserted " + table.Rows.Count + " row(s)");
            using (var connection = wrapper.GetReadOnlyDbConnection())
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT [AccountID], [Name], [Balance] FROM [Account] ORDER BY [AccountID]";
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // GetInt64 requires AccountID to come back as a 64-bit integer or it
                            // throws InvalidCastException; GetValue prints Balance in whatever
                            // type the provider returns.
                            Console.WriteLine(reader.GetInt64(0) + " " + reader.GetString(1) + " " + reader.GetValue(2));
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// companyfile-ef PATH: reads the version table through EF Core options built for the file.
        /// </summary>
        public static int EntityFramework(string[] args)
        {
            // The wrapper's connection is handed to BuildDbContextOptions, which configures the
            // builder for this file; the context is then created from those options alone.
            var connection = new SqlCeFileWrapper(args[0]).GetDbConnection();
            var builder = new DbContextOptionsBuilder<VersionContext>();
            SQLCompactService.BuildDbContextOptions(builder, connection);
            using (var context = new VersionContext(builder.Options))
            {
                // OrderBy on the DbSet becomes part of the query, so rows are listed by RecordID.
                foreach (var info in context.DbVersionInfo.OrderBy(v => v.RecordID))
                {
                    Console.WriteLine(info.RecordID + " " + info.SchemaMajorVersion + "." + info.SchemaMinorVersion + " " + info.ProductVersion + " " + info.FeatureSetMask);
                }
            }

            return 0;
        }

        /// <summary>
        /// companyfile-upgrade PATH: checks the file's format and upgrades an earlier one.
        /// </summary>
        public static int Upgrade(string[] args)
        {
            // Calling IsUpgradeRequired before and after EnsureVersion40ByFilePath shows on the
            // console whether that call changed the file's status.
            Console.WriteLine("upgrade required: " + SQLCompactService.IsUpgradeRequired(args[0]));
            SQLCompactService.EnsureVersion40ByFilePath(args[0]);
            Console.WriteLine("upgrade required after EnsureVersion40ByFilePath: " + SQLCompactService.IsUpgradeRequired(args[0]));
            return 0;
        }

        /// <summary>
        /// localdb PATH [SCRIPT]: the LocalDB strings for an .mdf file, then the attempt to reach LocalDB.
        /// </summary>
        public static int LocalDb(string[] args)
        {
            var wrapper = new SqlExpressLocalDbFileWrapper(args[0]);
            // The strings are printed before the try block, so they appear even when LocalDB
            // cannot be reached.
            Console.WriteLine("connection string: " + wrapper.GetConnectionString());
            Console.WriteLine("read-only: " + SqlExpressLocalDbFileWrapper.GetReadOnlyConnectionString(args[0]));
            Console.WriteLine("master: " + SqlExpressLocalDbFileWrapper.GetConnectionStringToMaster());
            Console.WriteLine("log file: " + SqlExpressLocalDbFileWrapper.GetLogFilePath(args[0]));
            // The catch takes every exception, including an InvalidCastException from the
            // SqlConnection cast and file errors from reading scripts, and prints it instead of
            // ending the command.
            try
            {
                var task = new SqlExpressLocalDbTask { Name = "LocalDB script" };
                // SCRIPT is optional; with no further arguments an empty sequence is added.
                task.AddScripts(args.Skip(1).Select(File.ReadAllText));
                task.ExecuteLcoalDB((SqlConnection)wrapper.GetDbConnection());
            }
            catch (Exception ex)
            {
                Console.WriteLine("LocalDB: " + ex.GetType().Name + ": " + ex.Message);
            }

            return 0;
        }

        /// <summary>
        /// GetValue prints each column whatever its database type, so this listing does not depend
        /// on the exact column types of DbVersionInfo.
        /// </summary>
        private static void PrintVersions(DbConnection connection)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT [RecordID], [SchemaMajorVersion], [SchemaMinorVersion], [ProductVersion], [FeatureSetMask] FROM [DbVersionInfo] ORDER BY [RecordID]";
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Console.WriteLine("DbVersionInfo " + reader.GetValue(0) + ": schema " + reader.GetValue(1) + "." + reader.GetValue(2) + ", product " + reader.GetValue(3) + ", features " + reader.GetValue(4));
                    }
                }
            }
        }

        /// <summary>
        /// The company file's version table, for the EF Core example.
        /// </summary>
        public class VersionContext : DbContext
        {
            /// <summary>
            /// The options built in EntityFramework, including the file's connection, are passed to
            /// DbContext unchanged.
            /// </summary>
            public VersionContext(DbContextOptions<VersionContext> options)
                : base(options)
            {
            }

            public DbSet<VersionInfo> DbVersionInfo { get; set; }

            protected override void OnModelCreating(ModelBuilder modelBuilder)
            {
                // The table name and the RecordID key are set explicitly; the other VersionInfo
                // properties map to columns of the same names by EF Core convention.
                modelBuilder.Entity<VersionInfo>().ToTable("DbVersionInfo").HasKey(v => v.RecordID);
            }
        }

        /// <summary>
        /// ProductVersion is a string and the other four properties are int, so the matching
        /// DbVersionInfo columns must hold values readable as those types.
        /// </summary>
        public class VersionInfo
        {
            public int RecordID { get; set; }

            public int SchemaMajorVersion { get; set; }

            public int SchemaMinorVersion { get; set; }

            public string ProductVersion { get; set; }

            public int FeatureSetMask { get; set; }
        }
    }
}
