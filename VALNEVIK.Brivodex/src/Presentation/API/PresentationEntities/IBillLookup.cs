/*
 * A memberless marker that extends ILookupKey and nothing else.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IBillLookup : ILookupKey
    {
    }
}
