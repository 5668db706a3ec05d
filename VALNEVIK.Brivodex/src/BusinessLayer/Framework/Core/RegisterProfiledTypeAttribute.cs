using System;
using VALNEVIK.Brivodex.API.Configuration;

namespace VALNEVIK.Brivodex.BusinessLayer.Framework.Core
{
    /// <summary>
    /// Registers a service class for the interface it serves, for every product profile or for one product and
    /// region (ComplianceRegion.Wide: the product in every region).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RegisterProfiledTypeAttribute : Attribute
    {
        public RegisterProfiledTypeAttribute(Type registeredType)
        {
            RegisteredType = registeredType;
        }

        public RegisterProfiledTypeAttribute(Type registeredType, ProductCode productCode, ComplianceRegion complianceRegion)
            : this(registeredType)
        {
            ProductCode = productCode;
            ComplianceRegion = complianceRegion;
        }

        public Type RegisteredType { get; }

        /// <summary>
        /// ProductCode.None for a registration that serves every profile.
        /// </summary>
        public ProductCode ProductCode { get; }

        public ComplianceRegion ComplianceRegion { get; }
    }
}
