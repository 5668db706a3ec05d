namespace VALNEVIK.Brivodex.VersionIndependent.Utilities
{
    /// <summary>
    /// Opens the registry keys that record the installed Brivodex clients.
    /// </summary>
    public interface IWinRegistryHelper
    {
        /// <summary>
        /// The Windows Installer uninstall key; its subkeys are product codes.
        /// </summary>
        IRegistryKeyWrapper GetUninstallRegistryKey();

        /// <summary>
        /// The key of the client-only installs; its subkeys are "major.minor" versions.
        /// </summary>
        IRegistryKeyWrapper GetBrivodexClientRegistryKey();

        /// <summary>
        /// The key of the clients installed by the full installer; its subkeys are "major.minor" versions.
        /// </summary>
        IRegistryKeyWrapper GetFullInstallerClientVersionsRegistryKey();
    }
}
