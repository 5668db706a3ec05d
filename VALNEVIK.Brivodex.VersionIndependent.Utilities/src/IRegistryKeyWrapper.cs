namespace VALNEVIK.Brivodex.VersionIndependent.Utilities
{
    using System;
    using System.Collections.Generic;

    using Microsoft.Win32;

    /// <summary>
    /// A registry key that may be missing: GetRegistryKey returns null when it is.
    /// </summary>
    public interface IRegistryKeyWrapper : IDisposable
    {
        RegistryKey GetRegistryKey();

        IRegistryKeyWrapper OpenSubKey(string name);

        /// <summary>
        /// The value as text; a null name reads the key's default value.
        /// </summary>
        string GetValue(string name, string defaultValue);

        IEnumerable<string> GetSubKeyNames();
    }
}
