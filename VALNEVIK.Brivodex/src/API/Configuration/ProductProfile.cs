namespace VALNEVIK.Brivodex.API.Configuration
{
    /// <summary>
    /// A product profile as set by the program that opens a company file.
    /// </summary>
    public class ProductProfile : IProductProfile
    {
        public ProductProfile(ProductCode productCode, ComplianceRegion complianceRegion)
        {
            ProductCode = productCode;
            ComplianceRegion = complianceRegion;
        }

        public ProductCode ProductCode { get; }

        public ComplianceRegion ComplianceRegion { get; }
    }
}
