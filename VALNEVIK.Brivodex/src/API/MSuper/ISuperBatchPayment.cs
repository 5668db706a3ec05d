/*
 * A super batch payment holding a settable current payment authorisation.
 */
namespace VALNEVIK.Brivodex.API.MSuper
{
    public interface ISuperBatchPayment
    {
        IPaymentAuthorisation CurrentAuthorisation { get; set; }
    }
}
