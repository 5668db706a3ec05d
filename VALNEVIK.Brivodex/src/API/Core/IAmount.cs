/*
 * Read-only amount with its local-currency value, a nullable foreign currency id and an exchange
 * rate.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public interface IAmount
    {
        decimal Value { get; }
        decimal ValueInLocalCurrency { get; }
        int? ForeignCurrencyId { get; }
        decimal CurrencyExchangeRate { get; }
    }
}
