/*
 * Adds no members to ILookupKey; it only gives sold item keys their own type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ISoldItemLookup : ILookupKey
    {
    }
}
