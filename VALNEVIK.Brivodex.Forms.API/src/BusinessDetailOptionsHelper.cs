/*
 * Turns a comma-separated list of business detail names into one BusinessDetailsOptions value by
 * OR-ing together the value mapped to each recognised name, skipping names it does not know.
 */
using VALNEVIK.Brivodex.API.Enums;
using System;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.Forms.API
{
    public static class BusinessDetailOptionsHelper
    {
        /// <summary>
        /// Keys match regardless of case, so "abn" and "ABN" give the same value.
        /// </summary>
        private static readonly Dictionary<string, BusinessDetailsOptions> Options = new Dictionary<string, BusinessDetailsOptions>(StringComparer.InvariantCultureIgnoreCase)
        {
            { "TradingName", BusinessDetailsOptions.TradingName },
            { "BusinessName", BusinessDetailsOptions.BusinessName },
            { "StreetAddress", BusinessDetailsOptions.StreetAddress },
            { "PhoneNumber", BusinessDetailsOptions.PhoneNumber },
            { "Email", BusinessDetailsOptions.Email },
            { "Website", BusinessDetailsOptions.Website },
            { "ABN", BusinessDetailsOptions.ABN }
        };

        public static BusinessDetailsOptions FromString(string value)
        {
            // Null or empty input returns None before Split is reached.
            if (string.IsNullOrEmpty(value))
            {
                return BusinessDetailsOptions.None;
            }

            BusinessDetailsOptions businessDetailOptions = BusinessDetailsOptions.None;
            // Empty entries from repeated commas are dropped, so for "Email,, Website" only the
            // trimmed Email and Website values are OR-ed together.
            foreach (string split in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string optionTrimmed = split.Trim();
                // Unknown or whitespace-only entries are ignored rather than failing, so input
                // with no known names yields None.
                if (Options.ContainsKey(optionTrimmed))
                {
                    businessDetailOptions |= Options[optionTrimmed];
                }
            }

            return businessDetailOptions;
        }
    }
}
