/*
 * Declares no members of its own and extends ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICustomerPaymentDetailsLookup : ILookupKey
    {
    }
}
