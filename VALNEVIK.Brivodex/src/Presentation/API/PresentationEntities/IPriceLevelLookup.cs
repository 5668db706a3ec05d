/*
 * Empty marker interface whose only base interface is ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IPriceLevelLookup : ILookupKey
    {
    }
}
