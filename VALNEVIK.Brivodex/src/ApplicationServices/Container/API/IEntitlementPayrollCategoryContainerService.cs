/*
 * Container service for the entitlement category container, inheriting the process contracts and
 * loaders with nothing added.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IEntitlementPayrollCategoryContainerService : IObjectContainerBusinessService<IEntitlementPayrollCategoryContainer>, IObjectContainerProcessService<IEntitlementPayrollCategoryContainer>, IObjectContainerService<IEntitlementPayrollCategoryContainer>
    {
    }
}
