namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.Registry
{
    /// <summary>
    /// Reads and writes the settings of the Brivodex server in the registry.
    /// </summary>
    public interface IRegistrySettingsService
    {
        void SetBrivodexServerRegValue(string valueName, string value, string version);

        void DeleteBrivodexServerRegValue(string valueName, string version);
    }
}
