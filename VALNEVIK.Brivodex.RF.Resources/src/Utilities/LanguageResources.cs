/*
 * Reads every string entry of the RFStrings resources for the invariant culture into a dictionary
 * when constructed, skipping entries whose key or value is not a string. GetResource returns null
 * for unknown keys.
 */
using VALNEVIK.Brivodex.RF.Resources.Languages;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    internal class LanguageResources
    {
        private readonly Dictionary<string, string> _lexicon = new Dictionary<string, string>();

        public LanguageResources()
        {
            LoadResources();
        }

        public string GetResource(string key)
        {
            if (!_lexicon.ContainsKey(key)) { return null; }
            return _lexicon[key];
        }

        private void LoadResources()
        {
            _lexicon.Clear();
            // The resource set is created if needed and may fall back to parent cultures.
            foreach (DictionaryEntry resource in RFStrings.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true))
            {
                string key = resource.Key as string;
                string value = resource.Value as string;
                if (key != null && value != null)
                {
                    _lexicon.Add(key, value);
                }
            }
        }
    }
}
