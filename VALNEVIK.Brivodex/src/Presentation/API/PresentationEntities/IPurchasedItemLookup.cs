/*
 * Declares no members; implementing it adds only ILookupKey to a type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IPurchasedItemLookup : ILookupKey
    {
    }
}
