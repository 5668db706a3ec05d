namespace VALNEVIK.Brivodex.API.Configuration
{
    /// <summary>
    /// The product and compliance region a company file runs as.
    /// </summary>
    public interface IProductProfile
    {
        ProductCode ProductCode { get; }

        ComplianceRegion ComplianceRegion { get; }
    }
}
