/*
 * Checks GetLocalisedText on enum values for a Brivodex1 profile. NSW keeps its plain text and
 * TermsDateOfMonth.Second reads as an ordinal, 2nd. ComplianceRegion.NewZealand under a New
 * Zealand profile comes back as its name.
 */
namespace Brivodex.Tests.Part010
{
    using System;
    using VALNEVIK.Brivodex.API.Configuration;
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    public enum StateAndTerritory { ACT, NSW, NT, QLD, SA, TAS, VIC, WA }

    public enum TermsDateOfMonth
    {
        First, Second, Third, Fourth, Fifth, Sixth, Seventh, Eighth, Ninth, Tenth,
        Eleventh, Twelfth, Thirteenth, Fourteenth, Fifteenth, Sixteenth, Seventeenth, Eighteenth, Nineteenth, Twentieth,
        TwentyFirst, TwentySecond, TwentyThird, TwentyFourth, TwentyFifth, TwentySixth, TwentySeventh, TwentyEighth, TwentyNinth, Thirtieth,
        EOM
    }

    public class EnumHelperExtensionMethodsTests
    {
        [Theory]
        [InlineData(StateAndTerritory.NSW, ComplianceRegion.Australia, "NSW")]
        [InlineData(TermsDateOfMonth.Second, ComplianceRegion.Australia, "2nd")]
        [InlineData(ComplianceRegion.NewZealand, ComplianceRegion.NewZealand, "NewZealand")]
        public void GetLocalisedTextGivesTheValuesTextUnlessTheProfileRemovesIt(Enum value, ComplianceRegion region, string expected)
        {
            // The Enum parameter lets InlineData pass values of three different enum types to one
            // theory.
            Assert.Equal(expected, value.GetLocalisedText(new ProductProfile(ProductCode.Brivodex1, region)));
        }
    }
}
