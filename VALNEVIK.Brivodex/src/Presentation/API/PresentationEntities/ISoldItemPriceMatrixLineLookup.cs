/*
 * Adds no members to ILookupKey; it only gives price matrix line keys their own type.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ISoldItemPriceMatrixLineLookup : ILookupKey
    {
    }
}
