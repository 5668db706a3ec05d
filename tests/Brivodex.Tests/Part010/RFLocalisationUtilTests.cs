/*
 * Checks GetRFLocalisedText for the region of the profile set in the static
 * RFResourcesProductInfo.Current. The profit and loss title is found for New Zealand but is null
 * for Australia. Account_Balance reads as text for New Zealand but is empty for the Wide region.
 */
namespace Brivodex.Tests.Part010
{
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    public class RFLocalisationUtilTests
    {
        [Theory]
        [InlineData(ComplianceRegion.NewZealand, "Report_ProfitNLoss_Statement_Title", "Profit N Loss Statement Title")]
        [InlineData(ComplianceRegion.Australia, "Report_ProfitNLoss_Statement_Title", null)]
        [InlineData(ComplianceRegion.Australia, "Report_Payroll_Pay_Frequency_TwiceMonthly", "Payroll Pay Frequency Twice Monthly")]
        [InlineData(ComplianceRegion.NewZealand, "Account_Balance", "Account Balance")]
        [InlineData(ComplianceRegion.Wide, "Account_Balance", "")]
        public void GetRFLocalisedTextReadsTheRegionsStringsThenTheNeutralOnes(ComplianceRegion region, string key, string expected)
        {
            RFResourcesProductInfo.Current = new ProductProfile(ProductCode.Brivodex1, region);
            Assert.Equal(expected, RFLocalisationUtil.GetRFLocalisedText(key));
        }
    }
}
