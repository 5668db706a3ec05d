/*
 * Read-only Id and Description; unlike the lookups here, not an ILookupKey.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IEmploymentClassificationSummary
    {
        int Id { get; }
        string Description { get; }
    }
}
