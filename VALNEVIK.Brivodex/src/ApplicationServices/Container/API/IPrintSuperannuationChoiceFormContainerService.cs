/*
 * Container service for the superannuation choice form container, adding nothing to the inherited
 * process and loader contracts.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPrintSuperannuationChoiceFormContainerService : IObjectContainerBusinessService<IPrintSuperannuationChoiceFormContainer>, IObjectContainerProcessService<IPrintSuperannuationChoiceFormContainer>, IObjectContainerService<IPrintSuperannuationChoiceFormContainer>
    {
    }
}
