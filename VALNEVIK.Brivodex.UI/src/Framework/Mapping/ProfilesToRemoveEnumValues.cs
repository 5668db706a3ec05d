using System;
using System.Linq;
using VALNEVIK.Brivodex.API.Configuration;

namespace VALNEVIK.Brivodex.UI.Framework.Mapping
{
    /// <summary>
    /// The enum values that are not offered in some product profiles, from the table below.
    /// </summary>
    public static class ProfilesToRemoveEnumValues
    {
        /// <summary>
        /// Enum types by name; a null value stands for every value of the type, ProductCode.None for every product.
        /// </summary>
        private static readonly (string EnumType, string Value, ProductCode ProductCode, ComplianceRegion ComplianceRegion)[] Mappings =
        {
            ("StateAndTerritory", null, ProductCode.None, ComplianceRegion.NewZealand),
        };

        /// <summary>
        /// True when the value is removed for the product and region.
        /// </summary>
        public static bool HasMappingForEnumProduct(Enum value, ProductCode productCode, ComplianceRegion complianceRegion)
        {
            string enumType = value.GetType().Name;
            string valueName = value.ToString();
            return Mappings.Any(m => m.EnumType == enumType
                && (m.Value == null || m.Value == valueName)
                && (m.ProductCode == ProductCode.None || m.ProductCode == productCode)
                && m.ComplianceRegion == complianceRegion);
        }
    }
}
