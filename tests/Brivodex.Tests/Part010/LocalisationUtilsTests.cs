/*
 * Checks LocalisationUtils.GetLocalisedText for an Australian Brivodex1 profile. A suffix such as
 * Colon or AU selects a suffixed entry, a key with no entry comes back unchanged, and the product
 * name and application provider are filled into texts that use them.
 */
namespace Brivodex.Tests.Part010
{
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    public class LocalisationUtilsTests
    {
        private static readonly IProductProfile Australia = new ProductProfile(ProductCode.Brivodex1, ComplianceRegion.Australia);

        [Theory]
        [InlineData("Account_Balance", null, "Account Balance")]
        [InlineData("Account_Balance", "Colon", "Account Balance:")]
        [InlineData("Report_Selection_Window_GSTReportsTab_Text", "AU", "Selection Window GST Reports Tab")]
        [InlineData("No_Such_Key", "Colon", "No_Such_Key")]
        public void GetLocalisedTextTriesTheSuffixedKeyFirstAndFallsBackToTheKey(string key, string suffix, string expected)
        {
            Assert.Equal(expected, LocalisationUtils.GetLocalisedText(key, Australia, suffix));
        }

        [Fact]
        public void GetLocalisedTextFillsTheProductNameAndApplicationProvider()
        {
            Assert.Equal("Brivodex1", LocalisationUtils.GetLocalisedText("FormDesignerRibbonWindow_WebRequestExceeded_MessageCaption", Australia));
            Assert.Equal("Web Request Exceeded Application Provider", LocalisationUtils.GetLocalisedText("FormDesignerRibbonWindow_WebRequestExceeded", Australia));
        }
    }
}
