/*
 * A payment authorisation contract with no members declared.
 */
namespace VALNEVIK.Brivodex.API.MSuper
{
    public interface IPaymentAuthorisation
    {
    }
}
