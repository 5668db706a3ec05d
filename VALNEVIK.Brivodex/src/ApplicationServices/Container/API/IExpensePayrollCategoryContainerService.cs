/*
 * Container service for the expense category container, inheriting the process contracts and
 * loaders with nothing added.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IExpensePayrollCategoryContainerService : IObjectContainerBusinessService<IExpensePayrollCategoryContainer>, IObjectContainerProcessService<IExpensePayrollCategoryContainer>, IObjectContainerService<IExpensePayrollCategoryContainer>
    {
    }
}
