/*
 * Online payment methods; one value, a deposit-account method, is defined.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public enum OnlinePaymentMethods
    {
        DepositAccountPaymentMethod
    }
}
