/*
 * Adds no members to ILookupKey; it only gives supplier buying details keys their own type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ISupplierBuyingDetailsLookup : ILookupKey
    {
    }
}
