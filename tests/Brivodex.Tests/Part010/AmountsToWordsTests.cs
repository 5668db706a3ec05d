/*
 * Checks the decimal ConvertToWords extension. Dollars are spelled out with "and" inside each
 * hundred and before a final group under a hundred, while cents stay digits. One is singular, zero
 * dollars reads "No Dollars" and a minus becomes "Negative".
 */
namespace Brivodex.Tests.Part010
{
    using VALNEVIK.Brivodex.RF.Resources.Utilities;
    using Xunit;

    public class AmountsToWordsTests
    {
        [Theory]
        [InlineData("1001005", "One Million One Thousand and Five Dollars and 0 Cents")]
        [InlineData("1000005", "One Million and Five Dollars and 0 Cents")]
        [InlineData("123456789012", "One Hundred and Twenty Three Billion Four Hundred and Fifty Six Million Seven Hundred and Eighty Nine Thousand and Twelve Dollars and 0 Cents")]
        [InlineData("1234.56", "One Thousand Two Hundred and Thirty Four Dollars and 56 Cents")]
        [InlineData("1.05", "One Dollar and 5 Cents")]
        [InlineData("0.01", "No Dollars and 1 Cent")]
        [InlineData("-20", "Negative Twenty Dollars and 0 Cents")]
        public void ConvertToWordsSpellsTheAmount(string amount, string expected)
        {
            // Parsed with the invariant culture, so '.' is always the decimal separator in the
            // data.
            Assert.Equal(expected, decimal.Parse(amount, System.Globalization.CultureInfo.InvariantCulture).ConvertToWords());
        }

        [Fact]
        public void ConvertToWordsSpellsTheAmountUnderACommaDecimalCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE numbers format with a comma, but the words must not change. The old
            // culture is restored so other tests keep it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("One Thousand Two Hundred and Thirty Four Dollars and 56 Cents", 1234.56m.ConvertToWords());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
