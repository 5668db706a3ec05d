namespace VALNEVIK.Brivodex.Presentation.API.PresentationEntities
{
    public interface ISuperannuationFundSummary
    {
    }
}
