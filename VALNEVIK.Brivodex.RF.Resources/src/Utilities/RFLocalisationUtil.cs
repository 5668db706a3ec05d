using VALNEVIK.Brivodex.API.Configuration;
using System;
using System.Resources;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    /// <summary>
    /// Report string lookups that pick an AU or NZ resource set, falling back to the neutral
    /// RFStrings.
    /// </summary>
    public static class RFLocalisationUtil
    {
        /// <summary>
        /// Convert the string key to our localised value. If the key is empty or no resource manager is available, returns an empty string.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        /// <returns>Localised key, or an empty string.</returns>
        public static string ToRFLocalisedString(this string key)
        {
            if (string.IsNullOrEmpty(key)) { return string.Empty; }

            return GetRFLocalisedText(key);
        }

        /// <summary>
        /// Gets the RF localised text.
        /// </summary>
        /// <param name="value">The value.</param>
        public static string GetRFLocalisedText(Enum value)
        {
            // Report enum keys take the form "Report_Enum_<TypeName>_<ValueName>".
            return GetRFLocalisedText(String.Format("Report_Enum_{0}_{1}", value.GetType().Name, value));
        }

        /// <summary>
        /// Searches the resource file for the passed in key, if not found will search the resource file for this product in using the default neutral language.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        /// <returns>A localised value as a string, an empty string if no resource manager is available, or null if the key is not found.</returns>
        public static string GetRFLocalisedText(string key)
        {
            if (string.IsNullOrEmpty(key)) { return string.Empty; }
            RFResourceManager resourceManager = GetResourceManager();
            // An empty string means no profile or an unsupported region, while null from GetString
            // means a missing key; callers can tell the two apart.
            if (resourceManager == null) { return string.Empty; }

            return resourceManager.GetString(key);
        }

        /// <summary>
        /// Gets the appropriate resource manager, with default resx, based on the current compliance region.
        /// </summary>
        /// <returns>The resource manager.</returns>
        private static RFResourceManager GetResourceManager()
        {
            IProductProfile productProfile = RFResourcesProductInfo.Current;
            if (productProfile == null)
            {
                return null;
            }

            // Only Australia and New Zealand have report resources; any other region gives no
            // manager.
            switch (productProfile.ComplianceRegion)
            {
                case ComplianceRegion.Australia:
                    // A new manager is built on every call; no instance is cached.
                    return new RFResourceManager("VALNEVIK.Brivodex.RF.Resources.Languages.AU.RFStrings", typeof(RFLocalisationUtil).Assembly);
                case ComplianceRegion.NewZealand:
                    return new RFResourceManager("VALNEVIK.Brivodex.RF.Resources.Languages.NZ.RFStrings", typeof(RFLocalisationUtil).Assembly);
                default:
                    return null;
            }
        }
    }
}
