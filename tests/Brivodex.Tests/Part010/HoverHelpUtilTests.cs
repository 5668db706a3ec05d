/*
 * Checks GetRibbonHoverHelp against the static RFResourcesProductInfo.Current. With a New Zealand
 * profile, the window and tab keys give a title and a tooltip that ends in a space. With no
 * profile, the result is null.
 */
namespace Brivodex.Tests.Part010
{
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    public class HoverHelpUtilTests
    {
        [Fact]
        public void GetRibbonHoverHelpJoinsTheHelpForTheProfile()
        {
            RFResourcesProductInfo.Current = new ProductProfile(ProductCode.Brivodex1, ComplianceRegion.NewZealand);
            RibbonHoverHelp help = HoverHelpUtil.GetRibbonHoverHelp("ReportSelectionWindow", "GSTReportsTab");
            Assert.Equal("GST Reports Tab", help.Title);
            Assert.Equal("Report Selection Window GST Reports Tab ", help.Tooltip);
        }

        [Fact]
        public void GetRibbonHoverHelpIsNullWithoutHelpOrProfile()
        {
            RFResourcesProductInfo.Current = null;
            Assert.Null(HoverHelpUtil.GetRibbonHoverHelp("ReportSelectionWindow", "GSTReportsTab"));
        }
    }
}
