/*
 * Reads one typed setting by key, returning the given default when it is absent.
 */
namespace VALNEVIK.Brivodex.Utilities.Context
{
    public interface IConfigurationHelper
    {
        T GetAppSetting<T>(string key, T defaultValue);
    }
}
