/*
 * Declares no members and only extends ILookupKey, like the lookups here.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICashPaymentCardExtras : ILookupKey
    {
    }
}
