/*
 * Checks that FromString ORs together the options named in a comma-separated list. Case,
 * surrounding spaces, empty entries, unknown names and repeats are all ignored, and null gives
 * None.
 */
namespace Brivodex.Tests.Part008
{
    using VALNEVIK.Brivodex.API.Enums;
    using VALNEVIK.Brivodex.Forms.API;
    using Xunit;

    public class BusinessDetailOptionsHelperTests
    {
        [Theory]
        [InlineData("Email, abn,,Bogus,Email", BusinessDetailsOptions.Email | BusinessDetailsOptions.ABN)]
        [InlineData(" TradingName ,Website", BusinessDetailsOptions.TradingName | BusinessDetailsOptions.Website)]
        [InlineData(null, BusinessDetailsOptions.None)]
        public void FromStringCombinesTheNamedOptions(string value, BusinessDetailsOptions expected)
        {
            Assert.Equal(expected, BusinessDetailOptionsHelper.FromString(value));
        }
    }
}
