/*
 * Memberless marker interface whose only base is ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IEmploymentClassificationLookup : ILookupKey
    {
    }
}
