namespace Brivodex.Tests.Part010
{
    using Xunit;

    /// <summary>
    /// Tests that set the process-wide RFResourcesProductInfo.Current run one at a time.
    /// </summary>
    [CollectionDefinition("RFResourcesProductInfo")]
    public class ProductInfoCollection
    {
    }
}
