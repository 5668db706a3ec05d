namespace Brivodex.Tests.Part010
{
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    [Collection("RFResourcesProductInfo")]
    public class HoverHelpUtilTests
    {
        [Theory]
        [InlineData(ComplianceRegion.NewZealand, "ReportSelectionWindow", "GSTReportsTab", "GST Reports", "Reports of GST collected and paid, for the GST return. ")]
        [InlineData(ComplianceRegion.Australia, "FormDesignerRibbonWindow", "save", "Save", "Saves the form layout. Saved layouts are offered when you print. ")]
        public void GetRibbonHoverHelpJoinsTheHelpForTheProfile(ComplianceRegion region, string formId, string fieldId, string title, string tooltip)
        {
            RFResourcesProductInfo.Current = new ProductProfile(ProductCode.Brivodex1, region);
            RibbonHoverHelp help = HoverHelpUtil.GetRibbonHoverHelp(formId, fieldId);
            Assert.Equal(title, help.Title);
            Assert.Equal(tooltip, help.Tooltip);
        }

        [Fact]
        public void GetRibbonHoverHelpIsNullWithoutHelpOrProfile()
        {
            RFResourcesProductInfo.Current = new ProductProfile(ProductCode.Brivodex1, ComplianceRegion.Wide);
            Assert.Null(HoverHelpUtil.GetRibbonHoverHelp("ReportSelectionWindow", "GSTReportsTab"));
            RFResourcesProductInfo.Current = null;
            Assert.Null(HoverHelpUtil.GetRibbonHoverHelp("FormDesignerRibbonWindow", "Save"));
        }
    }
}
