namespace AR.Common.FileSystem
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;

    /// <summary>
    ///     Helper class to get desired folder paths.
    /// </summary>
    public static class PathUtils
    {
        /// <summary>
        /// Folder name shared by the program-files paths below, combined as
        /// ProgramFiles\VALNEVIK\Common.
        /// </summary>
        private const string ValnevikPath = @"VALNEVIK";
        private const string CommonPath = @"Common";
        private const string BackupPath = @"Backup";
        private const string TempPath = @"Temp";
        private const string ProductPath = @"AccountRight";

        internal const string SqlPasswordFilename = "_spdat";
        internal const string KeyFilename = "_kdat";
        internal const string DefaultInstanceNameReplacement = "_DEFAULT_";
        internal const string RemoteConnections = "_remote";

        /// <summary>
        ///     Gets the user documents folder path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user documents folder path.</returns>
        public static string GetUserDocumentsBaseFolder(bool create)
        {
            // Every getter in this class returns the path even when create is false, so callers
            // must not assume the folder exists.
            return EnsurePath(AppFolder.GetAppFolderPath(AppFolderType.CompanyDocuments, AppContextType.CurrentUser), create);
        }

        /// <summary>
        ///     Gets the user app data folder path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user app data folder path.</returns>
        public static string GetUserAppDataBaseFolder(bool create)
        {
            return EnsurePath(AppFolder.GetAppFolderPath(AppFolderType.CompanyAppRoot, AppContextType.CurrentUser), create);
        }

        /// <summary>
        ///     Gets the user app data folder path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user app data folder path.</returns>
        public static string GetUserAppDataProductBaseFolder(bool create)
        {
            // The create flag is passed to both levels, so with create set to true the base folder
            // is made before the product subfolder.
            return EnsurePath(Path.Combine(GetUserAppDataBaseFolder(create), ProductPath), create);
        }

        /// <summary>
        /// Gets the user remote connections folder path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user remote connections folder path.</returns>
        public static string GetUserRemoteConnectionsFolder(bool create)
        {
            // This builds the path by hand rather than through EnsurePath, but it has the same
            // effect: the folder is only created when create is true.
            var folder = Path.Combine(GetUserAppDataBaseFolder(create), RemoteConnections);
            
            if (create && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);            
            }

            return folder;
        }

        /// <summary>
        ///     Gets the all user app data folder path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user app data folder path.</returns>
        public static string GetAllUsersAppDataBaseFolder(bool create)
        {
            return EnsurePath(AppFolder.GetAppFolderPath(AppFolderType.CompanyAppRoot, AppContextType.AllUser), create);
        }

        /// <summary>
        ///     Gets the all user app data folder path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user app data folder path.</returns>
        public static string GetAllUsersDocumentsBaseFolder(bool create)
        {
            return EnsurePath(AppFolder.GetAppFolderPath(AppFolderType.CompanyDocuments, AppContextType.AllUser), create);
        }

        /// <summary>
        ///     Gets the path for the VALNEVIK folder in the common program files directory.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The path for the VALNEVIK folder in the common program files directory.</returns>
        public static string GetCommonProgramFilesPath(bool create)
        {
            // This uses ProgramFiles, not CommonProgramFiles, so the result is
            // ProgramFiles\VALNEVIK\Common despite the method name. Creating it usually needs
            // write access to ProgramFiles.
            var commonProgramFilesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), ValnevikPath);
            commonProgramFilesPath = Path.Combine(commonProgramFilesPath, CommonPath);

            if (create && !Directory.Exists(commonProgramFilesPath))
            {
                Directory.CreateDirectory(commonProgramFilesPath);
            }

            return commonProgramFilesPath;
        }

        /// <summary>
        ///     Gets the VALNEVIK backup file path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The VALNEVIK backup file path.</returns>
        public static string GetVALNEVIKBackupPath(bool create)
        {
            var backupPath = Path.Combine(GetCommonProgramFilesPath(create), BackupPath);
            if (create && !Directory.Exists(backupPath))
            {
                Directory.CreateDirectory(backupPath);
            }

            return backupPath;
        }

        /// <summary>
        ///     Gets the default backup path.
        /// </summary>
        /// <returns>The default backup path.</returns>
        public static string GetDefaultBackupPath()
        {
            // This is not the VALNEVIK backup folder. It is the user's Personal (My Documents)
            // folder and is never created here.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        ///     Removes the invalid file name chars.
        /// </summary>
        /// <param name="filename">The file name to modify.</param>
        /// <param name="replacement">The chars used to replace all occupancies of invalid file name chars.</param>
        /// <returns>The file name without invalid file name chars.</returns>
        public static string ReplaceInvalidFileNameChars(string filename, string replacement)
        {
            // Every invalid character is escaped before it is placed in the character class, so
            // characters such as backslash or closing bracket cannot break the pattern. For
            // example, "a:b?c" with an empty replacement becomes "abc".
            var invalidChars = new string(Path.GetInvalidFileNameChars());
            // A new Regex is built on every call. Each match is one character, so a
            // multi-character replacement grows the string once per invalid character.
            var regex = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            return regex.Replace(filename, replacement);
        }

        /// <summary>
        ///     Removes the invalid path chars.
        /// </summary>
        /// <param name="path">The path to modify.</param>
        /// <param name="replacement">The chars used to replace all occupancies of invalid path chars.</param>
        /// <returns>The path without invalid path chars.</returns>
        public static string ReplaceInvalidPathChars(string path, string replacement)
        {
            // GetInvalidPathChars does not include ':', '\\' or '?', so separators and drive
            // colons pass through unchanged.
            var invalidChars = new string(Path.GetInvalidPathChars());
            var regex = new Regex(string.Format("[{0}]", Regex.Escape(invalidChars)));
            return regex.Replace(path, replacement);
        }

        /// <summary>
        ///     Gets the user temp file path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The user temp path.</returns>
        public static string GetUserTempPath(bool create)
        {
            var tempPath = Path.Combine(GetUserAppDataBaseFolder(create), TempPath);
            if (create && !Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            return tempPath;
        }

        /// <summary>
        ///     Gets the VALNEVIK temp path.
        /// </summary>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The VALNEVIK temp path.</returns>
        public static string GetVALNEVIKTempPath(bool create)
        {
            var tempPath = Path.Combine(GetCommonProgramFilesPath(create), TempPath);
            if (create && !Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }

            return tempPath;
        }

        /// <summary>
        ///     Checks for the existence of a folder.
        /// </summary>
        /// <param name="path">The path to ensure exists.</param>
        /// <param name="create">Determines if the folder should be created if it doesn't exist.</param>
        /// <returns>The path that was passed in as a param.</returns>
        public static string EnsurePath(string path, bool create)
        {
            // Directory.CreateDirectory also creates any missing parent folders, and a folder that
            // already exists is left alone.
            if (create && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }
}
