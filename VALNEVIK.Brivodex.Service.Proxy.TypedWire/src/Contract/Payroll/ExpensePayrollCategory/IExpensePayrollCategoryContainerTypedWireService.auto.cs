/*
 * Declares the expense payroll category container contract: load a composite object by id or for a
 * new container from the caller's object set versions, then process an edited container, returning
 * it or a validation outcome.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory
{
    [ServiceContract(Name = @"IExpensePayrollCategoryContainerService", Namespace = @"https://valnevik.com/services/expense-payroll-category/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(ExpensePayrollCategoryContainerWireKnownTypes))]
    public interface IExpensePayrollCategoryContainerTypedWireService
    {
        /// <summary>
        /// Each Name spells out a parameter list, so this operation is published as
        /// GetCompositeObjectById(System.Collections.Generic.IEnumerable_IObjectSetVersion,
        /// System.Int32) rather than under its method name.
        /// </summary>
        [OperationContract(Name = @"GetCompositeObjectById(System.Collections.Generic.IEnumerable_IObjectSetVersion, System.Int32)")]
        ExpensePayrollCategoryContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id);

        [OperationContract(Name = @"GetCompositeObjectNewContainer(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
        ExpensePayrollCategoryContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions);

        /// <summary>
        /// The wire name follows ProcessContainer's shape rather than this method's name, and
        /// differs from the ProcessContainer operation below only by its added IEnumerable.
        /// </summary>
        [OperationContract(Name = @"ProcessContainer(TContainerInterface,IEnumerable)")]
        ValidationOutcomeDto ProcessContainerWithValidation(IExpensePayrollCategoryContainer container);

        [OperationContract(Name = @"ProcessContainer(TContainerInterface)")]
        IExpensePayrollCategoryContainer ProcessContainer(IExpensePayrollCategoryContainer container);
    }
}
