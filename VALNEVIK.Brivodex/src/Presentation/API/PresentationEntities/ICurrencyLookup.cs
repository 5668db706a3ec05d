/*
 * Memberless extension of ILookupKey, usable only as a type tag.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICurrencyLookup : ILookupKey
    {
    }
}
