namespace AR.Common.Database
{
    using System;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Databse file wrapper that provides DbConnection object associated
    /// with the Sql Express database file that this wrapper wraps.
    /// </summary>
    public class SqlExpressLocalDbFileWrapper : IDbFileWrapper
    {
        /// <summary>
        /// The path to the Sql Express data file.
        /// </summary>
        private readonly string _filePath;

        /// <summary>
        /// The file extension of the Sql Express MDF data file.
        /// </summary>
        public const string Extension = ".mdf";

        /// <summary>
        /// The file extension of the Sql Express LDF data file.
        /// </summary>
        public const string LogExtension = ".ldf";

        /// <summary>
        /// The local db Server name.
        /// </summary>
        public const string Server = @"(LocalDb)\MSSQLLocalDB";

        /// <summary>
        /// The file dialog filter for Sql Express data files only.
        /// </summary>
        public static string FileFilterBrivodexFileOnly = "VALNEVIK data files (*.mdf)|*.mdf";

        /// <summary>
        /// The file dialog filter for Sql Express data files and all files.
        /// </summary>
        public static string FileFilter = string.Concat(FileFilterBrivodexFileOnly, "|All files (*.*)|*.*");

        /// <summary>
        /// Gets the Database type i. e. sqlexpresslocaldb.
        /// </summary>
        public static string DatabaseType
        {
            get
            {
                return "sqlexpresslocaldb";
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlExpressLocalDbFileWrapper"/> class
        /// </summary>
        /// <param name="filePath">File path.</param>
        public SqlExpressLocalDbFileWrapper(string filePath)
        {
            this._filePath = filePath;
        }

        /// <summary>
        /// Gets the local Db Version to be used for the application.
        /// </summary>
        public static string LocalDbVersion
        {
            get
            {
                // An environment variable can override the instance name, for example
                // LOCAL_DB_VERSION=MyInstance gives (localdb)\MyInstance. Only the instance
                // GetConnectionString uses this; the static strings always use MSSQLLocalDB.
                var localDbVersion = Environment.GetEnvironmentVariable(LocalDbTestEnvironmentVariables.LOCAL_DB_VERSION);
                
                if (string.IsNullOrEmpty(localDbVersion))
                {
                    return "MSSQLLocalDB";
                }

                return localDbVersion;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlExpressLocalDbFileWrapper"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="filePath">File path.</param>
        public SqlExpressLocalDbFileWrapper(string connectionString, string filePath)
        {
            this.ConnectionString = connectionString ?? throw new ArgumentNullException(nameof(connectionString));
            this._filePath = filePath;
        }

        /// <summary>
        /// Gets the localDB connection string.
        /// </summary>
        public string ConnectionString { get; }

        /// <summary>
        /// Gets the master connection string.
        /// </summary>
        public SqlConnection MasterConnection
        {
            get
            {
                return this.ConnectMasterToLocalDBServer();
            }
        }

        /// <summary>
        /// Gets a complete database connection with the specified connection string and filepath.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <returns>A valid connection to the specified database.</returns>
        public static string GetConnectionString(string filePath)
        {
            return GetLocalDBConnectionString(filePath);
        }

        /// <summary>
        /// Gets a readonly database connection with the specified connection string.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <returns>A valid readonly connection to the specified database.</returns>
        public static string GetReadOnlyDbConnection(string filePath)
        {
            return GetReadOnlyConnectionString(filePath);
        }

        /// <summary>
        /// Gets connection string for LocalDB.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <returns>Connection string for the LocalDB.  </returns>
        public static string GetLocalDBConnectionString(string filePath)
        {
            string companyname = Path.GetFileNameWithoutExtension(filePath);
            // Initial Catalog is the file name without its extension, so "C:\\Co\\Acme.mdf"
            // attaches as database "Acme". Two files with the same name in different folders
            // therefore map to the same catalog. The path is wrapped in double quotes but not
            // escaped, and Pooling=False closes the physical connection on Close so the file is
            // released.
            return string.Format(CultureInfo.InvariantCulture, @"Server=(LocalDb)\MSSQLLocalDB;Integrated Security=true;Initial Catalog=" + companyname + ";AttachDbFileName=\"" + filePath + "\";MultipleActiveResultSets=True;Pooling=False;");
        }

        /// <summary>
        /// Gets connection string for LocalDB.
        /// </summary>
        /// <returns>Connection String till master for the  LocalDB.</returns>
        public static string GetConnectionStringToMaster()
        {
            return string.Format(CultureInfo.InvariantCulture, @"Server=(LocalDb)\MSSQLLocalDB;Integrated Security=true;Initial Catalog=master;MultipleActiveResultSets=True;Pooling=False;");
        }

        /// <summary>
        /// Gets the application data connection object with the specified file path.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <returns>A <see cref="SqlConnection" /> object with the specified connection string for sql express.</returns>
        public static DbConnection GetDbConnection(string filePath, bool isReadOnly = false)
        {
            return new SqlConnection(isReadOnly ? GetReadOnlyConnectionString(filePath) : GetConnectionString(filePath));
        }

        /// <summary>
        /// Method to create database from connection string and file path.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="filePath">File path.</param>
        public void CreateDatabase(string connectionString, string filePath)
        {
            // fileLocation keeps the folder and the extensionless name, so CreateLocalDBWithPath
            // gets "dir\\Acme". It takes the directory again and appends the name and ".mdf",
            // giving "dir\\Acme.mdf".
            string databaseName = Path.GetFileNameWithoutExtension(filePath);
            string fileLocation = Path.Combine(Path.GetDirectoryName(filePath), databaseName);
            this.CreateLocalDBWithPath(databaseName, fileLocation);
        }

        /// <summary>
        /// Connects the master to localdb server.
        /// </summary>
        /// <returns>Master Connection.</returns>
        private SqlConnection ConnectMasterToLocalDBServer()
        {
            try
            {
                return new SqlConnection(GetConnectionStringToMaster());
            }
            catch (SqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets a readonly database connection with the specified connection string.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <returns>A valid readonly connection to the specified database.</returns>
        public static string GetReadOnlyConnectionString(string filePath)
        {
            var companyName = Path.GetFileNameWithoutExtension(filePath);
            // Unlike the read-write string, this one leaves pooling on. The format call has no
            // placeholders, so the concatenated values are not reformatted.
            return string.Format(CultureInfo.InvariantCulture, @"Server=(LocalDb)\MSSQLLocalDB;Integrated Security=true;Initial Catalog=" + companyName + ";AttachDbFileName=\"" + filePath + "\";MultipleActiveResultSets=True;ApplicationIntent=ReadOnly", Array.Empty<object>());
        }

        /// <summary>
        /// Creates the local database with given file name and file path.
        /// </summary>
        /// <param name="databaseName"> The database name.</param>
        /// <param name="filePath"> The name of physical file on disc for the database.</param>
        private void CreateLocalDBWithPath(string databaseName, string filePath)
        {
            string physicalFileName = Path.Combine(Path.GetDirectoryName(filePath), databaseName);
            // Each MasterConnection read makes a new connection, and the using block owns and
            // disposes it.
            using (SqlConnection masterDBConnection = this.MasterConnection)
            {
                masterDBConnection.Open();
                using (SqlCommand command = masterDBConnection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // The name is escaped for bracketed-identifier use and for literal use
                    // separately, so a quote or ']' in the company name stays inside its token.
                    // Only the data file is named, so the server picks the log file location
                    // itself.
                    command.CommandText = "CREATE DATABASE [" + EscapeIdentifier(databaseName) + "] ON (NAME = '" + EscapeLiteral(databaseName) + "', FILENAME = '" + EscapeLiteral(physicalFileName) + ".mdf'); ";
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// This method detaches the database and reattach with new file location.
        /// </summary>
        /// <param name="databaseName">Database name.</param>
        /// <param name="filePath">File path.</param>
        public void ChangeDbLocation(string databaseName, string filePath)
        {
            // The log file is expected beside the data file and named "<name>_log.ldf". An attach
            // fails if it is not there.
            string logFile = GetLogFilePath(filePath);
            using (SqlConnection masterDBConnection = this.MasterConnection)
            {
                masterDBConnection.Open();
                using (SqlCommand command = masterDBConnection.CreateCommand())
                {
                    StringBuilder queryBuilder = new StringBuilder();

                    queryBuilder.AppendLine("SELECT database_id FROM sys.databases WHERE Name = '" + EscapeLiteral(databaseName) + "'");

                    command.CommandText = queryBuilder.ToString();

                    // ExecuteScalar returns null when no row matches, so the detach is only run
                    // for a database that is already attached.
                    if (command.ExecuteScalar() != null)
                    {
                        queryBuilder.Clear();

                        // The 'true' argument skips statistics updates during the detach.
                        queryBuilder.AppendLine("EXEC sp_detach_db '" + EscapeLiteral(databaseName) + "', 'true';");
                        command.CommandText = queryBuilder.ToString();
                        command.ExecuteNonQuery();
                    }

                    queryBuilder.Clear();
                    // All three statements are sent as one batch. The offline/online cycle runs
                    // straight after the attach at the new file location.
                    queryBuilder.AppendLine("CREATE DATABASE [" + EscapeIdentifier(databaseName) + "] ON (FILENAME = N'" + EscapeLiteral(filePath) + "'), (FILENAME = N'" + EscapeLiteral(logFile) + "') FOR ATTACH;");
                    queryBuilder.AppendLine("ALTER DATABASE [" + EscapeIdentifier(databaseName) + "] SET OFFLINE;");
                    queryBuilder.AppendLine("ALTER DATABASE [" + EscapeIdentifier(databaseName) + "] SET ONLINE;");
                    command.CommandText = queryBuilder.ToString();
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sets the product version and feature set mask.
        /// </summary>
        /// <param name="productVersion">The product version.</param>
        /// <param name="featureSetMask">The feature set mask.</param>
        public void SetProductVersionAndFeatureSetMask(Version productVersion, int featureSetMask)
        {
            using (SqlConnection dbConnection = (SqlConnection)this.GetDbConnection())
            {
                dbConnection.Open();
                using (SqlCommand command = dbConnection.CreateCommand())
                {
                    command.CommandType = System.Data.CommandType.Text;
                    // Only the row with the highest schema major version, then minor version, is
                    // updated. The version is written as its ToString form, for example
                    // "2021.1.0.0".
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "UPDATE [DbVersionInfo] SET [ProductVersion] = '{0}', FeatureSetMask = {1} WHERE RecordID IN (SELECT TOP (1) RecordId FROM DbVersionInfo ORDER BY SchemaMajorVersion DESC,SchemaMinorVersion DESC)", productVersion, featureSetMask);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// This method returns the sql localDB connection string.
        /// </summary>
        /// <returns>SqlLocalDB connection string.</returns>
        public string GetConnectionString()
        { 
            var companyName = Path.GetFileNameWithoutExtension(this._filePath);
            // This uses LocalDbVersion, so it honours the environment override, unlike the static
            // helpers.
            return string.Format(CultureInfo.InvariantCulture, @"Server=(localdb)\" + LocalDbVersion + ";Integrated Security=true;Initial Catalog=" + companyName + ";AttachDbFileName=\"" + this._filePath + "\";Pooling=False;MultipleActiveResultSets=True;", Array.Empty<object>());
        }

        /// <summary>
        /// This method returns the sql localDB connection string.
        /// </summary>
        /// <returns>SqlLocalDB connection string.</returns>
        public DbConnection GetReadOnlyDbConnection()
        {
            return new SqlConnection(GetReadOnlyConnectionString(this._filePath));
        }

        /// <summary>
        /// This method returns the sql localDB connection string..
        /// </summary>
        /// <returns>SqlLocalDB connection object.</returns>
        public DbConnection GetDbConnection()
        {
            return GetDbConnection(this._filePath, false);
        }

        /// <summary>
        /// This method returns the log file name for the data file.
        /// </summary>
        /// <param name="filePath">Data File path.</param>
        /// <returns>Log file path.</returns>
        public static string GetLogFilePath(string filePath)
        {
            string fileLocation = Path.GetDirectoryName(filePath);
            string companyName = Path.GetFileNameWithoutExtension(filePath);
            // For example, "C:\\Co\\Acme.mdf" gives "C:\\Co\\Acme_log.ldf".
            return Path.Combine(fileLocation, companyName + "_log" + LogExtension);
        }

        /// <summary>
        /// This method returns file extension.
        /// </summary>
        /// <returns>File extension.</returns>
        public string GetFileExtension()
        {
            return Extension;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeLiteral(string value)
        {
            // Doubling the single quotes keeps the value inside its quoted literal, for example
            // O'Brien becomes O''Brien. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes a value for use inside a bracketed SQL identifier.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        /// <returns>The escaped value.</returns>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? value : value.Replace("]", "]]");
        }
    }
}
