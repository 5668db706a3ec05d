/*
 * A sale event; its online payment method is nullable, null when none.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public interface ISaleEvent
    {
        OnlinePaymentMethods? OnlinePaymentMethod { get; }
    }
}
