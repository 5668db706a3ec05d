/*
 * Empty marker interface deriving from ILookupKey; it adds no contract.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ICategoryLookup : ILookupKey
    {
    }
}
