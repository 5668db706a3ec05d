/*
 * Reads typed app settings, either through the shared Instance or through the static method.
 * Non-empty text is parsed by the type's TypeDescriptor converter with invariant culture, so "1.5"
 * gives 1.5 as a double on any locale. Text the converter cannot parse throws rather than falling
 * back to the default.
 */
using System;
using System.ComponentModel;
using System.Configuration;

namespace VALNEVIK.Brivodex.Utilities.Context
{
    /// <summary>
    /// Reads the program's app settings. A missing or empty setting gives the default value.
    /// </summary>
    public sealed class ConfigurationHelper : IConfigurationHelper
    {
        public static IConfigurationHelper Instance { get; } = new ConfigurationHelper();

        public static T GetAppSettingStatic<T>(string key, T defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (string.IsNullOrEmpty(value))
            {
                return defaultValue;
            }

            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        public T GetAppSetting<T>(string key, T defaultValue)
        {
            return GetAppSettingStatic(key, defaultValue);
        }
    }
}
