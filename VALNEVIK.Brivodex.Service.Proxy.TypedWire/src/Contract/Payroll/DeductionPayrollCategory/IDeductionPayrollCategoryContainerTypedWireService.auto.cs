/*
 * Declares the deduction payroll category container contract. Callers pass their object set
 * versions to load a composite object for an existing id or for a new container. They then send
 * the edited container back to ProcessContainer or ProcessContainerWithValidation.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// No operation here sets Name, so each is exposed under its method name; the types returned by
    /// DeductionPayrollCategoryContainerWireKnownTypes.GetKnownTypes are added to what the
    /// serializer accepts.
    /// </summary>
    [ServiceContract(Name = @"IDeductionPayrollCategoryContainerService", Namespace = @"https://valnevik.com/services/deduction-payroll-category/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(DeductionPayrollCategoryContainerWireKnownTypes))]
    public interface IDeductionPayrollCategoryContainerTypedWireService
    {
        [OperationContract]
        DeductionPayrollCategoryContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        [OperationContract]
        DeductionPayrollCategoryContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions);

        [OperationContract]
        ValidationOutcomeDto ProcessContainerWithValidation(IDeductionPayrollCategoryContainer container);

        [OperationContract]
        IDeductionPayrollCategoryContainer ProcessContainer(IDeductionPayrollCategoryContainer container);
    }
}
