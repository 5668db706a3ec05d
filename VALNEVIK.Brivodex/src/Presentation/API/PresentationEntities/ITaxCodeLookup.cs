/*
 * Adds no members to ILookupKey; it only gives tax code keys their own type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ITaxCodeLookup : ILookupKey
    {
    }
}
