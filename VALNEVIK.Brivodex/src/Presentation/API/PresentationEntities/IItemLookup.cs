/*
 * Adds no members to ILookupKey, so it can serve only as a tag.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IItemLookup : ILookupKey
    {
    }
}
