/*
 * Deduction category container service that combines the validating and plain ProcessContainer
 * contracts with the object-container loaders, adding nothing of its own.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IDeductionPayrollCategoryContainerService : IObjectContainerBusinessService<IDeductionPayrollCategoryContainer>, IObjectContainerProcessService<IDeductionPayrollCategoryContainer>, IObjectContainerService<IDeductionPayrollCategoryContainer>
    {
    }
}
