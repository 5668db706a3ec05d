/*
 * A read-only id and name that summarise one superannuation fund.
 */
namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ISuperannuationFundSummary
    {
        int Id { get; }
        string Name { get; }
    }
}
