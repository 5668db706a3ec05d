/*
 * Checks how VersionDetection finds client executables. A lazily built fixture writes registry
 * keys into the redirected file-backed registry, with matching folders under a temporary
 * directory, all but one holding Brivodex.Application.exe. Each test compares the returned path
 * with the one Executable builds for the expected folder.
 */
namespace Brivodex.Tests.Part009
{
    using System;
    using System.IO;

    using Microsoft.Win32;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.VersionManagement;

    using Xunit;

    /// <summary>
    /// Version detection over the registry (Mono's file-backed one, in a folder of the test run) and the disk.
    /// </summary>
    public class VersionDetectionTests
    {
        /// <summary>
        /// Lazy runs the setup once for the class, after TestRegistry.Use has set the registry
        /// path. It registers 2013.2 under an Uninstall key by InstallLocation, plus plain and
        /// full-installer client keys by their default value.
        /// </summary>
        private static readonly Lazy<string> Installs = new Lazy<string>(() =>
        {
            TestRegistry.Use();
            var root = Path.Combine(Path.GetTempPath(), "brivodex-tests-installs-" + Guid.NewGuid().ToString("N"));
            Register(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{3EB286BF-34D4-44EB-B581-CBE369DF0BCA}", "InstallLocation", root, "2013.2", true);
            Register(@"SOFTWARE\VALNEVIK\Brivodex\Client\2014.1", "", root, "2014.1", true);
            // Registered without the executable, so 2014.5 is expected to be reported as not
            // found.
            Register(@"SOFTWARE\VALNEVIK\Brivodex\Client\2014.5", "", root, "2014.5", false);
            Register(@"SOFTWARE\VALNEVIK\Brivodex\FullInstaller\Client\2014.0", "", root, "full-2014.0", true);
            Register(@"SOFTWARE\VALNEVIK\Brivodex\FullInstaller\Client\2014.1", "", root, "full-2014.1", true);
            Register(@"SOFTWARE\VALNEVIK\Brivodex\FullInstaller\Client\2015.3", "", root, "full-2015.3", true);
            return root;
        });

        private static void Register(string key, string valueName, string root, string folder, bool withExecutable)
        {
            var path = Path.Combine(root, folder);
            Directory.CreateDirectory(path);
            if (withExecutable)
            {
                File.WriteAllText(Path.Combine(path, "Brivodex.Application.exe"), "");
            }

            using (var registryKey = Registry.LocalMachine.CreateSubKey(key))
            {
                // An empty value name sets the key's default value.
                registryKey.SetValue(valueName, path);
            }
        }

        /// <summary>
        /// Set up before each test: Mono reads MONO_REGISTRY_PATH at the first use of the registry only.
        /// </summary>
        private readonly string _installs = Installs.Value;

        private string Executable(string folder)
        {
            // A null folder means not found and gives a null expected path.
            return folder == null ? null : Path.Combine(_installs, folder, "Brivodex.Application.exe");
        }

        /// <summary>
        /// Expected rules: a four-part version matches its two-part registration, and 2013.2 is
        /// found only for region 61. 2015.3, which has only a full-installer key, is found for
        /// region 64.
        /// </summary>
        [Theory]
        [InlineData("2013.2.5.1", 61, "2013.2")]
        [InlineData("2013.2", 64, null)]
        [InlineData("2013.6", 61, null)]
        [InlineData("2014.1", 61, "2014.1")]
        [InlineData("2015.3", 64, "full-2015.3")]
        [InlineData("2014.5", 61, null)]
        public void FindsTheClientExecutableOfARelease(string version, int complianceRegion, string folder)
        {
            var expected = Executable(folder);

            Assert.Equal(expected, new VersionDetection().FindBrivodexClientInstallLocationByVersion(Version.Parse(version), complianceRegion));
        }

        /// <summary>
        /// The bound is exclusive. With no bound, plain 2014.1 is expected rather than full-2015.3;
        /// below 2014.1, full-2014.0; below 2014.0, nothing.
        /// </summary>
        [Theory]
        [InlineData(null, "2014.1", "2014.1")]
        [InlineData("2014.1", "2014.0", "full-2014.0")]
        [InlineData("2014.0", null, null)]
        public void FindsTheNewestInstalledClientBeforeAVersion(string upper, string version, string folder)
        {
            var expected = Executable(folder);

            var installed = new VersionDetection().GetInstalledVersionBefore(upper == null ? null : Version.Parse(upper));

            Assert.Equal(version, installed?.Version.ToString());
            Assert.Equal(expected, installed?.ApplicationPath);
        }
    }
}
