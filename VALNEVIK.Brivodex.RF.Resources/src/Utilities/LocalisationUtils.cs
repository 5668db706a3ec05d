/*
 * Resolves resource keys to localised text from the RFStrings resources, preferring variants
 * specific to the product code and compliance region of the given profile. The main overload
 * builds an ordered list of candidate keys and returns the first non-empty resource, with its
 * product-name and provider placeholders filled in. When nothing matches it returns the key
 * itself, which EnumHelperExtensionMethods uses to detect a miss. The other overloads supply an
 * empty suffix or take the BusinessObject of a UI profile.
 */
using VALNEVIK.Brivodex.UI.API.Base;
using VALNEVIK.Brivodex.API.Configuration;
using System;
using System.Linq;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public static class LocalisationUtils
    {
        /// <summary>
        /// Loaded once, when the class is first used, so resources are read a single time for the
        /// process.
        /// </summary>
        private static readonly LanguageResources LanguageResources = new LanguageResources();

        /// <summary>
        /// Gets the localised text.
        /// </summary>
        /// <param name="lookupText">The lookup resource value.</param>
        /// <param name="productProfile">The profile.</param>
        public static string GetLocalisedText(string lookupText, IUIProductProfile productProfile)
        {
            return GetLocalisedText(lookupText, productProfile?.BusinessObject, string.Empty);
        }

        /// <summary>
        /// Gets the localised text.
        /// </summary>
        /// <param name="lookupText">The lookup resource value.</param>
        /// <param name="productProfile">The productProfile.</param>
        public static string GetLocalisedText(string lookupText, IProductProfile productProfile)
        {
            return GetLocalisedText(lookupText, productProfile, string.Empty);
        }

        /// <summary>
        /// Gets the localised text.
        /// </summary>
        /// <param name="lookupText">The lookup resource value.</param>
        /// <param name="productProfile">The productProfile.</param>
        /// <param name="suffix">The suffix.</param>
        public static string GetLocalisedText(string lookupText, IUIProductProfile productProfile, string suffix)
        {
            return GetLocalisedText(lookupText, productProfile?.BusinessObject, suffix);
        }

        /// <summary>
        /// Gets the localised text.
        /// </summary>
        /// <param name="lookupText">The lookup resource value.</param>
        /// <param name="productProfile">The productProfile.</param>
        /// <param name="suffix">The suffix.</param>
        public static string GetLocalisedText(string lookupText, IProductProfile productProfile, string suffix)
        {
            // Either part is empty when the profile is null or the value is None, and the key
            // forms using it are then left out.
            string productRegion = GetProductRegion(productProfile);
            string productCode = GetProductCode(productProfile);

            // This section dictates the order in which the localisation search is applied.
            int resourceListSize = 1 + ((productRegion != string.Empty && productCode != string.Empty) ? 1 : 0) + ((productRegion != string.Empty) ? 1 : 0) + ((productCode != string.Empty) ? 1 : 0);
            if (!string.IsNullOrEmpty(suffix))
            {
                resourceListSize *= 2; // Double the resourceListSize when suffix is not null
            }

            // There is one slot per key form (code and region, region, code, bare), doubled when a
            // suffix is given. With code "3", region Australia and suffix "Short" on "Title", the
            // order is Title_3_Australia_Short, Title_3_Australia, Title_Australia_Short,
            // Title_Australia, Title_3_Short, Title_3, Title_Short, Title.
            string[] resourceList = new string[resourceListSize];

            int index = 0;
            if ((productCode != string.Empty) && (productRegion != string.Empty))
            {
                resourceList[index] = lookupText + "_" + productCode + "_" + productRegion;
                if (!string.IsNullOrEmpty(suffix))
                {
                    // The plain key moves to the next slot and the suffixed key takes this one, so
                    // for each form the suffixed variant is tried first. The extra index++ then
                    // skips past both slots.
                    resourceList[index + 1] = resourceList[index];
                    resourceList[index] = resourceList[index + 1] + "_" + suffix;
                    index++;
                }
                index++;
            }

            if (productRegion != string.Empty)
            {
                resourceList[index] = lookupText + "_" + productRegion;
                if (!string.IsNullOrEmpty(suffix))
                {
                    resourceList[index + 1] = resourceList[index];
                    resourceList[index] = resourceList[index + 1] + "_" + suffix;
                    index++;
                }
                index++;
            }

            if (productCode != string.Empty)
            {
                resourceList[index] = lookupText + "_" + productCode;
                if (!string.IsNullOrEmpty(suffix))
                {
                    resourceList[index + 1] = resourceList[index];
                    resourceList[index] = resourceList[index + 1] + "_" + suffix;
                    index++;
                }
                index++;
            }

            // The bare lookup text is the last candidate, with its suffixed form placed just
            // before it.
            resourceList[index] = lookupText;
            if (!string.IsNullOrEmpty(suffix))
            {
                resourceList[index + 1] = resourceList[index];
                resourceList[index] = resourceList[index + 1] + "_" + suffix;
            }

            foreach (var lexicon in resourceList)
            {
                string lexiconValue = LanguageResources.GetResource(lexicon);
                // Resources with empty text count as missing, and the search moves on to the next
                // candidate.
                if (!string.IsNullOrEmpty(lexiconValue))
                {
                    // The product name comes from localising the product code enum, which calls
                    // back into this method. With no profile, the placeholder stays in the text.
                    if (lexiconValue.Contains("<<PRODUCTNAME>>") && productProfile != null)
                    {
                        string productName = productProfile.ProductCode.GetLocalisedText(productProfile);
                        lexiconValue = lexiconValue.Replace("<<PRODUCTNAME>>", productName);
                    }

                    if (lexiconValue.Contains("<<APPLICATIONPROVIDER>>"))
                    {
                        // If Application_Provider has no resource, the literal key
                        // "Application_Provider" is substituted.
                        string applicationProvider = LocalisationUtils.GetLocalisedText("Application_Provider", productProfile);
                        lexiconValue = lexiconValue.Replace("<<APPLICATIONPROVIDER>>", applicationProvider);
                    }
                    return lexiconValue;
                }
            }
            return lookupText;
        }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        /// <param name="productProfile">The product productProfile.</param>
        /// <returns>The productCode as a string or string.Empty.</returns>
        private static string GetProductCode(IProductProfile productProfile)
        {
            if (productProfile == null || productProfile.ProductCode == ProductCode.None) { return string.Empty; }
            // The code is the enum's underlying number, not its name, while GetProductRegion uses
            // the region's enum name.
            return EnumHelperExtensionMethods.GetUnderlyingEnumValue(productProfile.ProductCode).ToString();
        }

        /// <summary>
        /// Gets the product region.
        /// </summary>
        /// <param name="productProfile">The product productProfile.</param>
        private static string GetProductRegion(IProductProfile productProfile)
        {
            if (productProfile == null || productProfile.ComplianceRegion == ComplianceRegion.None) { return string.Empty; }
            return productProfile.ComplianceRegion.ToString();
        }
    }
}
