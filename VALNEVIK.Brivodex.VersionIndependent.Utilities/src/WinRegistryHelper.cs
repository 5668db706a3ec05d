/*
 * Each call opens a new read-only handle on one of three fixed HKLM paths and wraps it. The caller
 * owns the wrapper and should dispose of it.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities
{
    /// <summary>
    /// Opens the client keys under HKEY_LOCAL_MACHINE read-only.
    /// </summary>
    public class WinRegistryHelper : IWinRegistryHelper
    {
        private const string UninstallRegistryKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string BrivodexClientRegistryKey = @"SOFTWARE\VALNEVIK\Brivodex\Client";
        private const string FullInstallerClientVersionsRegistryKey = @"SOFTWARE\VALNEVIK\Brivodex\FullInstaller\Client";

        public IRegistryKeyWrapper GetUninstallRegistryKey()
        {
            return Open(UninstallRegistryKey);
        }

        public IRegistryKeyWrapper GetBrivodexClientRegistryKey()
        {
            return Open(BrivodexClientRegistryKey);
        }

        public IRegistryKeyWrapper GetFullInstallerClientVersionsRegistryKey()
        {
            return Open(FullInstallerClientVersionsRegistryKey);
        }

        private static IRegistryKeyWrapper Open(string path)
        {
            // OpenSubKey returns null when the key is absent, so a missing key gives a wrapper
            // around null instead of an exception.
            return new RegistryKeyWrapper(Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path));
        }
    }
}
