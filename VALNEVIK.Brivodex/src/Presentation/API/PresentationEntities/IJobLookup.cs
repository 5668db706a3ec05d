/*
 * Empty interface deriving from ILookupKey, so it carries no contract.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface IJobLookup : ILookupKey
    {
    }
}
