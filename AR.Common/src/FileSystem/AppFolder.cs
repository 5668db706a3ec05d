using System;
using System.Configuration;
using System.Reflection;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Context;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.FileSystem;
using DirectoryUtils = AR.Common.FileSystem.DirectoryUtils;
using Environment = System.Environment;
using Path = System.IO.Path;

namespace AR.Common.FileSystem
{
    /// <summary>
    /// Function to get a folder within the App directory structure.
    /// </summary>
    public static class AppFolder
    {
        /// <summary>
        /// Diagnostics (log) folder name.
        /// </summary>
        public const string DiagnosticFolderName = "Diagnostics";

        /// <summary>
        /// Name. Used in creation of document directory (= 'VALNEVIK').
        /// </summary>
        public const string CompanyName = "VALNEVIK";

        /// <summary>
        /// Name used in creation of AppData directory (= 'VALNEVIK\AccountRight').
        /// </summary>
        public const string ProductFolderName = CompanyName + "\\" + "AccountRight";

        /// <summary>
        ///  Layouts folder name.
        /// </summary>
        public const string LayoutFolderName = "Layouts";

        /// <summary>
        ///  Cache folder name.
        /// </summary>
        public const string CacheFolderName = "Cache";

        /// <summary>
        /// VersionIndependent folder name.
        /// </summary>
        public const string VersionIndependentFolderName = "Current";

        /// <summary>
        /// App setting item name for UseAppVersionInFolderName.
        /// </summary>
        public const string UseAppVersionInFolderName = "UseAppVersionInFolderName";

        /// <summary>
        /// App settings item name for VersionSuffix.
        /// </summary>
        public const string VersionSuffix = "VersionSuffix";

        /// <summary>
        /// Gets the Special Folder depending on the appContextType.
        /// If set to <see cref="AppContextType.Auto"/>, it resolves the <see cref="AppContextType"/> based on context.
        /// </summary>
        /// <param name="appContextType">The Application Context Type.</param>
        /// <returns>Special Folder.</returns>
        private static Environment.SpecialFolder GetDocumentsFolderFromContextType(AppContextType appContextType)
        {
            switch (appContextType)
            {
                case AppContextType.Auto:
                    // Auto and unknown values fall through to resolution by process type.
                    break;
                case AppContextType.CurrentUser:
                    return Environment.SpecialFolder.Personal;
                case AppContextType.AllUser:
                    return Environment.SpecialFolder.CommonDocuments;
                default:
                    break;
            }

            // Auto :- Client is Roaming userprofile , Services are public
            return ApplicationContext.IsClientProcess
                ? Environment.SpecialFolder.Personal
                : Environment.SpecialFolder.CommonDocuments;
        }

        /// <summary>
        /// Gets the Special Folder depending on the appContextType.
        /// If set to <see cref="AppContextType.Auto"/>, it resolves the <see cref="AppContextType"/> based on context.
        /// </summary>
        /// <param name="appContextType">The Application Context Type.</param>
        /// <returns>Special Folder.</returns>
        private static Environment.SpecialFolder GetAppDataFolderFromContextType(AppContextType appContextType)
        {
            switch (appContextType)
            {
                case AppContextType.Auto:
                    break;
                case AppContextType.CurrentUser:
                    return Environment.SpecialFolder.LocalApplicationData;
                case AppContextType.AllUser:
                    return Environment.SpecialFolder.CommonApplicationData;
                default:
                    break;
            }

            // Auto :- Client is Localapplicationdata , Services are [Programdata/commonapplicationdata]
            return ApplicationContext.IsClientProcess
                ? Environment.SpecialFolder.LocalApplicationData
                : Environment.SpecialFolder.CommonApplicationData;
        }

        /// <summary>
        /// Get the full path to a well-known product directory.
        /// </summary>
        /// <remarks>
        /// By popular request from the brivodex developers, the default directory and layout directory are still the unprefixed directories,
        /// just they are now duplicated into the version independent (technically version dependent but automatically version referring)
        /// directory.
        /// </remarks>
        /// <remarks>
        /// This is the general rule that client should files are under user profile, server and service files are under common application data.
        /// Note: this is true when the process can access the user profile folder.
        /// </remarks>
        /// <param name="folder">Specify application folder.</param>
        /// <param name="appContextType">Context to be determined explicitly. Default is Auto which resolves based on context.</param>
        /// <returns>The full path.</returns>
        public static string GetAppFolderPath(AppFolderType folder, AppContextType appContextType = AppContextType.Auto)
        {
            if (folder == AppFolderType.CompanyDocuments)
            {
                return Path.Combine(
                    Environment.GetFolderPath(GetDocumentsFolderFromContextType(appContextType)),
                    CompanyName);
            }

            if (folder == AppFolderType.CompanyAppRoot)
            {
                return Path.Combine(
                    Environment.GetFolderPath(GetAppDataFolderFromContextType(appContextType)),
                    CompanyName);
            }

            // The entry assembly is null when called from unmanaged hosts, so the executing
            // assembly is used then.
            var version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            string folderPath;
            var typedFolderName = string.Empty;
            if (folder == AppFolderType.ProductDocuments)
            {
                folderPath = Environment.GetFolderPath(GetDocumentsFolderFromContextType(appContextType));
            }
            else
            {
                // The only other folder type is AppData
                folderPath = Environment.GetFolderPath(GetAppDataFolderFromContextType(appContextType));
                // Log, Layout and Cache get a subfolder. Other AppData types get an empty name,
                // and Path.Combine then ends at the version folder.
                typedFolderName = GetAppFolderNameFromType(folder);
            }

            // Allow use of version number in the folder name so that program data is isolated.
            var versionedFolderName = AppVersionInFolderName ? version.ToString(2) : VersionIndependentFolderName;

            // Add version suffix to app data and local appdata folder.
            return Path.Combine(folderPath, ProductFolderName, versionedFolderName + ApplicationVersionSuffix, typedFolderName);
        }

        /// <summary>
        /// Get the relative name of a well-known subdirectory for the given folder type.
        /// </summary>
        /// <param name="folder">Log, Client, Layout, Cache, or Version Independent.</param>
        /// <returns>The name of the folder as a <see cref="string"/>.</returns>
        public static string GetAppFolderNameFromType(AppFolderType folder)
        {
            switch (folder)
            {
                case AppFolderType.Log:
                    return DiagnosticFolderName;
                case AppFolderType.Layout:
                    return LayoutFolderName;
                case AppFolderType.Cache:
                    return CacheFolderName;
                default:
                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets a value indicating whether the version of the process folder should be in the folder name.
        /// </summary>
        private static bool AppVersionInFolderName
        {
            get
            {
                // An absent key means true. A value the bool converter cannot parse throws.
                return ConfigurationManager.AppSettings.GetValue(UseAppVersionInFolderName, true);
            }
        }

        /// <summary>
        /// Gets the runtime suffix on application directories and folders. eg. "_SP1_20130820".
        /// </summary>
        private static string ApplicationVersionSuffix
        {
            get
            {
                return ConfigurationManager.AppSettings[VersionSuffix];
            }
        }

        #region Configuration provider extension methods

        /// <summary>
        /// Gets the specified <paramref name="key"/> and converts it to type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The target type.</typeparam>
        /// <param name="appSettings">The configuration provider.</param>
        /// <param name="key">Key to get.</param>
        /// <param name="defaultValue">Return this if <paramref name="key"/> isn't set.</param>
        /// <returns>Value of the key as the target type.</returns>
        public static T GetValue<T>(this System.Collections.Specialized.NameValueCollection appSettings, string key, T defaultValue = default(T))
        {
            var value = appSettings[key];
            if (value == null)
            {
                return defaultValue;
            }

            // The invariant culture is used, so values parse the same on any machine locale.
            return (T)System.ComponentModel.TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        #endregion
    }
}
