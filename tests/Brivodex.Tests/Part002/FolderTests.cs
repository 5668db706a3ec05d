/*
 * Tests the path helpers: versioned product folders under the system's special folders, database
 * file names cleared of bad characters, file paths taken from URIs, and typed reads with fallbacks
 * from a NameValueCollection.
 */
namespace Brivodex.Tests.Part002
{
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Reflection;
    using AR.Common.Database;
    using AR.Common.FileSystem;
    using Xunit;

    /// <summary>
    /// Product and company folders.
    /// </summary>
    public class FolderTests
    {
        /// <summary>
        /// Each expected path is the special folder, then the product folder name, then the
        /// major.minor version with "_SP1", then the subfolder. An empty subfolder adds nothing in
        /// Path.Combine, so those rows expect the versioned root itself.
        /// </summary>
        [Theory]
        [InlineData(AppFolderType.Log, AppContextType.CurrentUser, Environment.SpecialFolder.LocalApplicationData, "Diagnostics")]
        [InlineData(AppFolderType.Layout, AppContextType.AllUser, Environment.SpecialFolder.CommonApplicationData, "Layouts")]
        [InlineData(AppFolderType.ProductAppRoot, AppContextType.CurrentUser, Environment.SpecialFolder.LocalApplicationData, "")]
        [InlineData(AppFolderType.ProductDocuments, AppContextType.AllUser, Environment.SpecialFolder.CommonDocuments, "")]
        public void ProductFoldersAreVersionedWithTheConfiguredSuffix(AppFolderType type, AppContextType context, Environment.SpecialFolder root, string subfolder)
        {
            // GetEntryAssembly can return null under a test host, so the AppFolder assembly
            // supplies the version instead. ToString(2) keeps only major.minor.
            var version = (Assembly.GetEntryAssembly() ?? typeof(AppFolder).Assembly).GetName().Version.ToString(2);
            Assert.Equal(Path.Combine(Environment.GetFolderPath(root), AppFolder.ProductFolderName, version + "_SP1", subfolder), AppFolder.GetAppFolderPath(type, context));
        }

        /// <summary>
        /// The "/" is dropped from "Ac/me", giving "Acme". " / " leaves nothing usable, so a fixed
        /// default name is used. The result is joined with a backslash and gets the .myox
        /// extension.
        /// </summary>
        [Theory]
        [InlineData("data", "Ac/me", "data\\Acme.myox")]
        [InlineData("data", " / ", "data\\VALNEVIK.myox")]
        public void DatabaseFileNamesDropInvalidCharacters(string folder, string name, string expected)
        {
            Assert.Equal(expected, SqlCeFileWrapper.CreateFullDatabaseFileName(folder, name));
        }

        /// <summary>
        /// Percent-escapes are decoded except %2F, which stays encoded so a decoded slash is not
        /// mistaken for a separator. An http URI gives its path without the leading slash.
        /// </summary>
        [Theory]
        [InlineData("file:///C:/My%20Files/Acme.myox", "C:/My Files/Acme.myox")]
        [InlineData("http://host/a%2Fb/c%20d", "a%2Fb/c d")]
        public void PathFromUriDecodesAllButSeparators(string uri, string expected)
        {
            Assert.Equal(expected, DirectoryUtils.GetPathFromUri(uri));
        }

        /// <summary>
        /// Each value is converted to the type of the default given, and a missing key returns that
        /// default.
        /// </summary>
        [Fact]
        public void SettingsConvertOrFallBackToTheDefault()
        {
            var settings = new NameValueCollection { { "Count", "5" }, { "On", "false" } };
            Assert.Equal(5, settings.GetValue("Count", 1));
            Assert.False(settings.GetValue("On", true));
            Assert.True(settings.GetValue("Missing", true));
        }
    }
}
