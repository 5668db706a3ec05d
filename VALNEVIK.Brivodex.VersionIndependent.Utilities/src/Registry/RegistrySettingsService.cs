/*
 * Sets or deletes a string value under the server key in HKLM, opening the key for each call and
 * disposing of it at once. Writing needs rights to change HKLM.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Registry
{
    using Microsoft.Win32;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    /// <summary>
    /// Keeps the server settings as values of HKLM\SOFTWARE\VALNEVIK\Brivodex\Server\&lt;version&gt;
    /// (of the Server key itself when no version is given).
    /// </summary>
    public class RegistrySettingsService : IRegistrySettingsService
    {
        private const string ServerRegistryKey = @"SOFTWARE\VALNEVIK\Brivodex\Server";

        private readonly ILogger _logger;

        public RegistrySettingsService(ILogger logger)
        {
            _logger = logger;
        }

        public void SetBrivodexServerRegValue(string valueName, string value, string version)
        {
            _logger.Debug("RegistrySettingsService.SetBrivodexServerRegValue({0}, {1}, {2})", valueName, value, version);
            // CreateSubKey creates any missing part of the path and opens the key for writing.
            using (var key = Registry.LocalMachine.CreateSubKey(GetServerKeyPath(version)))
            {
                key.SetValue(valueName, value);
            }
        }

        public void DeleteBrivodexServerRegValue(string valueName, string version)
        {
            _logger.Debug("RegistrySettingsService.DeleteBrivodexServerRegValue({0}, {1})", valueName, version);
            // A missing key opens as null, and the false flag passed to DeleteValue stops a
            // missing value from throwing. So deleting from an absent key or an absent value does
            // nothing.
            using (var key = Registry.LocalMachine.OpenSubKey(GetServerKeyPath(version), true))
            {
                key?.DeleteValue(valueName, false);
            }
        }

        private static string GetServerKeyPath(string version)
        {
            // A null, empty or blank version selects the Server key itself; version "2" selects
            // Server\2.
            return string.IsNullOrWhiteSpace(version) ? ServerRegistryKey : ServerRegistryKey + @"\" + version;
        }
    }
}
