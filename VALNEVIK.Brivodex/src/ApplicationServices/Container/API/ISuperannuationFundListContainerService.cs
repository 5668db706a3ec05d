/*
 * Joins the three generic container service interfaces for the superannuation fund list container,
 * adding no members.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISuperannuationFundListContainerService : IObjectContainerBusinessService<ISuperannuationFundListContainer>, IObjectContainerProcessService<ISuperannuationFundListContainer>, IObjectContainerService<ISuperannuationFundListContainer>
    {
    }
}
