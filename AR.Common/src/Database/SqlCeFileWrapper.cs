namespace AR.Common.Database
{
    using System.Data;
    using System.Data.Common;
    using System.Globalization;
    using System.IO;
    using AR.Common.FileSystem;

    /// <summary>
    /// Database file wrapper that provides DbConnection object associated
    /// with the SQL Compact database file that this wrapper wraps.
    /// </summary>
    public class SqlCeFileWrapper : IDbFileWrapper
    {
        /// <summary>
        /// Default database file name.
        /// </summary>
        internal const string DefaultDatabaseFileName = "VALNEVIK";

        /// <summary>
        /// The file extension of a SQL Compact database file.
        /// </summary>
        public const string Extension = ".myox";

        /// <summary>
        /// The file dialog filter for SQL Compact database files only.
        /// </summary>
        public static string FileFilterBrivodexFileOnly = "VALNEVIK data files (*.myox)|*.myox";

        /// <summary>
        /// The file dialog filter for SQL Compact database files and all files.
        /// </summary>
        public static string FileFilter = string.Concat(FileFilterBrivodexFileOnly, "|All files (*.*)|*.*");

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlCeFileWrapper" /> class.
        /// </summary>
        /// <param name="filePath">The path to the SQL Compact database file.</param>
        public SqlCeFileWrapper(string filePath)
        {
            FilePath = filePath ?? throw new System.ArgumentNullException(nameof(filePath));
        }

        /// <summary>
        /// Gets the connection string that will be used to connect to the database described
        /// by this wrapper instance.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return GetConnectionString(FilePath);
            }
        }

        /// <summary>
        /// Gets the connection string that will be used to connect to the database at specified file path.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <returns>A valid connection to the specified database.</returns>
        public static string GetConnectionString(string filePath)
        {
            // The maximum database size is 4091 MB. enlist = true lets the connection join an
            // ambient transaction.
            return $"Data Source=\"{filePath}\";max database size=4091;enlist = true";
        }

        /// <summary>
        /// Gets the connection string that will be used to connect to the database described
        /// by this wrapper instance.
        /// </summary>
        public string GetConnectionString()
        {
            return $"Data Source=\"{FilePath}\";max database size=4091;enlist = true";
        }

        /// <summary>
        /// Gets the readonly connection string that will be used to connect to the database describe
        /// by this wrapper instance.
        /// </summary>
        /// <param name="filePath">The filepath.</param>
        /// <returns>The readonly connection string.</returns>
        public static string GetReadOnlyConnectionString(string filePath)
        {
            string tempPath = null;
            try
            {
                // GetTempPath can throw SecurityException in low-permission processes.
                tempPath = Path.GetTempPath();
            }
            catch
            {
                // If a temp path is not available, we are in a process with very limited permissions.
                // If not specifying a temp path the connection will still not work, but we cannot do
                // much better than attempt to connect and then fail. These processes should be sharing
                // this code to begin with.
            }

            if (string.IsNullOrWhiteSpace(tempPath))
            {
                // If no temp path is available, the database file's own folder is used for
                // temporary files.
                tempPath = Path.GetDirectoryName(filePath);
            }

            // tempPath is not quoted, so a path containing ';' would split the connection string.
            return $"Data Source=\"{filePath}\";max database size=4091;mode = Read Only;temp path = {tempPath}";
        }

        /// <summary>
        /// Creates a full SQL CE filename with file extension.
        /// </summary>
        /// <param name="path">Path.</param>
        /// <param name="filenameWithoutExtension">File name without extension.</param>
        /// <returns>Full file path.</returns>
        public static string CreateFullDatabaseFileName(string path, string filenameWithoutExtension)
        {
            // Filter out forbidden chars.
            var filename = PathUtils.ReplaceInvalidFileNameChars(filenameWithoutExtension, string.Empty).Trim();

            // Ensure file name is SQL-compliant.
            if (string.IsNullOrEmpty(filename))
            {
                // A name made only of invalid characters or spaces falls back to "VALNEVIK".
                filename = DefaultDatabaseFileName;
            }

            // Filter out forbidden chars.
            var folder = PathUtils.ReplaceInvalidPathChars(path, string.Empty).Trim();

            // Ensure a valid base dir is provided.
            if (string.IsNullOrEmpty(folder))
            {
                // The all-users documents folder is used without being created, so it may not
                // exist.
                folder = PathUtils.GetAllUsersDocumentsBaseFolder(false);
            }

            // For example, ("C:\\Data", "Acme?") gives "C:\\Data\\Acme.myox". If the folder
            // already ends with a backslash, the result has a double separator.
            return string.Concat(folder, "\\", filename, Extension);
        }

        /// <summary>
        /// Gets a value representing the full file path for the SQL Compact database file.
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Creates the database described by this wrapper instance if one does not exist already.
        /// </summary>
        public void CreateDatabase()
        {
            // An existing file is deleted first, so this always produces a fresh, empty database
            // and any existing data is lost.
            if (DatabaseExists())
            {
                // DeleteDatabase checks again for the file and throws if it has disappeared
                // between the two checks.
                DeleteDatabase();
            }

            SQLCeExtension.Execute<object>("CreateSQLCompactDatabase", ConnectionString);
        }

        /// <summary>
        /// Sets the product version and feature set mask.
        /// </summary>
        /// <param name="productVersion">The product version.</param>
        /// <param name="featureSetMask">The feature set mask.</param>
        public void SetProductVersionAndFeatureSetMask(System.Version productVersion, int featureSetMask)
        {
            using (DbConnection connection = GetDbConnection())
            {
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, "UPDATE [DbVersionInfo] SET [ProductVersion] = '{0}', FeatureSetMask = {1} WHERE RecordID IN (SELECT TOP (1) RecordId FROM DbVersionInfo ORDER BY SchemaMajorVersion DESC,SchemaMinorVersion DESC)", productVersion, featureSetMask);
                    command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Deletes the database described by this wrapper instance if one already exists.
        /// </summary>
        public void DeleteDatabase()
        {
            if (!DatabaseExists())
            {
                // The file path is stored in the Instance property of the exception.
                throw new BrivodexSQLException("Database doesn't exist.", FilePath);
            }

            File.Delete(FilePath);
        }

        /// <summary>
        /// Determines whether the database described by this wrapper instance already exists.
        /// </summary>
        /// <returns>True if the SQL Compact database exists; otherwise, false.</returns>
        public bool DatabaseExists()
        {
            return File.Exists(FilePath);
        }

        /// <summary>
        /// Executes a list of SQL Compact scripts against an SQL Compact database.
        /// </summary>
        /// <param name="scripts">The scripts to execute.</param>
        public void ExecuteScripts(System.Collections.Generic.IEnumerable<string> scripts)
        {
            // The result is cast to DbConnection but then discarded.
            SQLCeExtension.Execute<DbConnection>("ExecuteScriptsBySQLTask", scripts, FilePath, "Database manager script");
        }

        /// <summary>
        /// Gets the application data connection object with the specified file path.
        /// </summary>
        /// <param name="isReadOnly">Determines if the connection should be for SQL CE readonly access.</param>
        /// <returns>A <see cref="DbConnection"/> object with the specified connection string.</returns>
        private DbConnection GetDbConnection(bool isReadOnly)
        {
            var connectionString = isReadOnly
                               ? GetReadOnlyConnectionString(FilePath)
                               : ConnectionString;

            // The provider connection is created through reflection, so this assembly does not
            // reference SQL Compact directly. The caller owns the returned connection.
            return SQLCeExtension.Execute<DbConnection>("GetDbConnection", connectionString);
        }

        /// <summary>
        /// Gets the application data connection object.
        /// </summary>
        /// <returns>A <see cref="DbConnection"/> object with the current default connection string.</returns>
        public DbConnection GetDbConnection()
        {
            return GetDbConnection(false);
        }

        /// <summary>
        /// Gets the readonly SQL Compact connection object.
        /// </summary>
        /// <returns>A <see cref="DbConnection"/> object with the current readonly connection string.</returns>
        public DbConnection GetReadOnlyDbConnection()
        {
            return GetDbConnection(true);
        }

        /// <summary>
        /// This method returns file extension.
        /// </summary>
        /// <returns>File extension.</returns>
        public string GetFileExtension()
        {
            return Extension;
        }
    }
}
