/*
 * Container service for the classification list, inheriting the validating and plain process
 * contracts and the loaders with nothing added.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IEmploymentClassificationListContainerService : IObjectContainerBusinessService<IEmploymentClassificationListContainer>, IObjectContainerProcessService<IEmploymentClassificationListContainer>, IObjectContainerService<IEmploymentClassificationListContainer>
    {
    }
}
