/*
 * Declares the entitlement payroll category container contract: load a composite object by id or
 * for a new container from object set versions, and process a container, returning it or a
 * validation outcome.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory
{
    /// <summary>
    /// Its namespace, entitlement-payroll-category-container, differs from the entitlement item
    /// contract's; the operations keep their method names because none sets Name.
    /// </summary>
    [ServiceContract(Name = @"IEntitlementPayrollCategoryContainerService", Namespace = @"https://valnevik.com/services/entitlement-payroll-category-container/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(EntitlementPayrollCategoryContainerWireKnownTypes))]
    public interface IEntitlementPayrollCategoryContainerTypedWireService
    {
        [OperationContract]
        EntitlementPayrollCategoryContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        [OperationContract]
        EntitlementPayrollCategoryContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions);

        [OperationContract]
        ValidationOutcomeDto ProcessContainerWithValidation(IEntitlementPayrollCategoryContainer container);

        [OperationContract]
        IEntitlementPayrollCategoryContainer ProcessContainer(IEntitlementPayrollCategoryContainer container);
    }
}
