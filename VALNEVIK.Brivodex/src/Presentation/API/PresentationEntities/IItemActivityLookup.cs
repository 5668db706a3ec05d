/*
 * Marker interface with no members, extending the empty ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IItemActivityLookup : ILookupKey
    {
    }
}
