/*
 * Exposes a RegistryKey through IRegistryKeyWrapper. Sub-keys open read-only and are wrapped in
 * turn, and Dispose closes the key.
 */
namespace VALNEVIK.Brivodex.VersionIndependent.Utilities
{
    using System.Collections.Generic;

    using Microsoft.Win32;

    /// <summary>
    /// Wraps a read-only <see cref="RegistryKey"/>, or null for a key that does not exist.
    /// </summary>
    public class RegistryKeyWrapper : IRegistryKeyWrapper
    {
        private readonly RegistryKey _key;

        public RegistryKeyWrapper(RegistryKey key)
        {
            _key = key;
        }

        public RegistryKey GetRegistryKey()
        {
            return _key;
        }

        public IRegistryKeyWrapper OpenSubKey(string name)
        {
            // A missing sub-key gives a wrapper around null; of its members, only Dispose and
            // GetRegistryKey accept that.
            return new RegistryKeyWrapper(_key.OpenSubKey(name));
        }

        public string GetValue(string name, string defaultValue)
        {
            // The default comes back when the value is absent, and other value kinds become text,
            // so a DWORD 5 reads as "5".
            return _key.GetValue(name, defaultValue)?.ToString();
        }

        public IEnumerable<string> GetSubKeyNames()
        {
            return _key.GetSubKeyNames();
        }

        public void Dispose()
        {
            _key?.Dispose();
        }
    }
}
