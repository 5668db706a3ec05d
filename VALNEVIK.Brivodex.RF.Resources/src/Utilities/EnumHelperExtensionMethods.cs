/*
 * Looks up display text for enum values through LocalisationUtils. It tries a per-value key
 * "Enum_<TypeName>_<ValueName>" first, then a per-type key holding a pipe-separated list indexed
 * by the value's underlying number, and finally falls back to the value's own name. The overloads
 * taking IUIProductProfile pass on its BusinessObject, so a null profile still reaches the lookup
 * as null.
 */
using VALNEVIK.Brivodex.API.Configuration;
using VALNEVIK.Brivodex.UI.API.Base;
using VALNEVIK.Brivodex.UI.Framework.Mapping;
using System;
using System.Globalization;

namespace VALNEVIK.Brivodex.RF.Resources.Utilities
{
    public static class EnumHelperExtensionMethods
    {
        public static string GetLocalisedText(this Enum val, IUIProductProfile profile)
        {
            return GetLocalisedText(val, profile?.BusinessObject);
        }

        /// <summary>
        /// Get localisation using the Enum name (via "Enum_(EnumName)_(EnumListValueName)" and IProductProfile
        /// </summary>
        /// <param name="val">Enum for which Localisation is retrieved.</param>
        /// <param name="profile">IProductProfile for the product environment.</param>
        /// <returns>String localisation.</returns>
        public static string GetLocalisedText(this Enum val, IProductProfile profile)
        {
            return GetLocalisedText(val, profile, string.Empty);
        }

        public static string GetLocalisedText(this Enum val, IUIProductProfile profile, string suffix)
        {
            return GetLocalisedText(val, profile?.BusinessObject, suffix);
        }

        /// <summary>
        /// Get localisation using the Enum name (via "Enum_(EnumName)_(EnumListValueName)" and IProductProfile
        /// </summary>
        /// <param name="val">Enum for which Localisation is retrieved.</param>
        /// <param name="profile">IProductProfile for the product environment.</param>
        /// <param name="suffix">The suffix.</param>
        /// <returns>String localisation.</returns>
        public static string GetLocalisedText(this Enum val, IProductProfile profile, string suffix)
        {
            string resourceLabel = "Enum_" + val.GetType().Name + "_" + val;

            string localisedText = LocalisationUtils.GetLocalisedText(resourceLabel, profile, suffix);
            // LocalisationUtils returns the lookup key unchanged when no resource matches, so
            // equality here means the per-value key was not found.
            if (resourceLabel.Equals(localisedText))
            {
                localisedText = LocalisationUtils.GetLocalisedText("Enum_" + val.GetType().Name, profile);
                // The per-type resource lists one text per enum member, separated by '|', for
                // example "Red|Green|Blue" for an enum of three members.
                string[] resourceValues = localisedText.Split(new[] { '|' });
                // The list is used only when its entry count equals the number of enum members;
                // otherwise the value's name is returned.
                if (Enum.GetValues(val.GetType()).Length == resourceValues.Length)
                {
                    try
                    {
                        // The list is indexed by underlying value, so with "Red|Green|Blue" the
                        // value 1 yields "Green". A value that is negative or past the end, as
                        // with non-contiguous numbering, falls to the catch and returns the name.
                        return resourceValues[GetUnderlyingEnumValue(val)];
                    }
                    catch (IndexOutOfRangeException)
                    {
                        return val.ToString();
                    }
                }
                return val.ToString();
            }

            // Only text found under the per-value key is checked against
            // ProfilesToRemoveEnumValues. When a mapping exists for this value, product and
            // region, the method returns null, which callers must expect.
            if (profile != null && ProfilesToRemoveEnumValues.HasMappingForEnumProduct(val, profile.ProductCode, profile.ComplianceRegion))
            {
                return null;
            }


            return localisedText;
        }




        /// <summary>
        /// Gets the underlying enum value.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <remarks>
        /// See https://msdn.microsoft.com/en-us/library/system.enum.getunderlyingtype.aspx
        /// </remarks>
        public static int GetUnderlyingEnumValue(Enum val)
        {
            // Converts the enum to its underlying integral type and widens the result to int.
            switch (val.GetTypeCode())
            {
                case TypeCode.Int16:
                    return (short)Convert.ChangeType(val, typeof(short), CultureInfo.InvariantCulture);
                case TypeCode.UInt16:
                    return (ushort)Convert.ChangeType(val, typeof(ushort), CultureInfo.InvariantCulture);
                case TypeCode.Byte:
                    return (byte)Convert.ChangeType(val, typeof(byte), CultureInfo.InvariantCulture);
                case TypeCode.SByte:
                    return (sbyte)Convert.ChangeType(val, typeof(sbyte), CultureInfo.InvariantCulture);
                case TypeCode.Int32:
                    return (int)Convert.ChangeType(val, typeof(int), CultureInfo.InvariantCulture);
                case TypeCode.UInt32:
                    return (int)(uint)Convert.ChangeType(val, typeof(uint), CultureInfo.InvariantCulture);
                // Enums backed by long or ulong yield 0.
                default:
                    return 0;
            }
        }
    }
}
