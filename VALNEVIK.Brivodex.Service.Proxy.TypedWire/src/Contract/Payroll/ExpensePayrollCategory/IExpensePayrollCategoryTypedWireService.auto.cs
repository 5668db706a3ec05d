/*
 * Declares the expense payroll category contract: get an item by id, delete it plain or with a
 * validation outcome, and validate it whole or by properties. It also creates calculation-basis,
 * limit and exemption category references, lists allowable exemptions and lists validation rules
 * for a type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory
{
    [ServiceContract(Name = @"IExpensePayrollCategoryService", Namespace = @"https://valnevik.com/services/expense-payroll-category/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(ExpensePayrollCategoryWireKnownTypes))]
    public interface IExpensePayrollCategoryTypedWireService
    {
        /// <summary>
        /// Gets the item by its record ID.
        /// </summary>
        [OperationContract(Name = @"GetItemById")]
        IExpensePayrollCategory GetItemById(int id);

        [OperationContract(Name = @"DeleteItem")]
        void DeleteItem(int itemToDelete);

        [OperationContract(Name = @"DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        /// <summary>
        /// Validate is overloaded three times, so Name gives each a separate wire name: Validate,
        /// ValidateProperty and ValidatePropertyNames.
        /// </summary>
        [OperationContract(Name = @"Validate")]
        IValidationResult[] Validate(IExpensePayrollCategory item);

        [OperationContract(Name = @"ValidateProperty")]
        IValidationResult[] Validate(IExpensePayrollCategory item, string property);

        [OperationContract(Name = @"ValidatePropertyNames")]
        IValidationResult[] Validate(IExpensePayrollCategory item, System.Collections.Generic.IEnumerable<string> propertyNames);

        #region class specific
        /// <summary>
        /// These reference factories take no input; their wire names end in empty parentheses,
        /// which client contracts must reproduce.
        /// </summary>
        [OperationContract(Name = "GetNewExpenseCalculationBasisPayrollCategoryRef()")]
        IExpenseCalculationBasisPayrollCategoryRef GetNewExpenseCalculationBasisPayrollCategoryRef();

        [OperationContract(Name = "GetNewExpenseLimitPayrollCategoryRef()")]
        IExpenseLimitPayrollCategoryRef GetNewExpenseLimitPayrollCategoryRef();
        [OperationContract(Name = "GetNewExpenseExemptPayrollCategoryRef()")]
        IExpenseExemptPayrollCategoryRef GetNewExpenseExemptPayrollCategoryRef();
        /// <summary>
        /// Uses the same wire name, GetAllAllowableExemptions(), as the entitlement contract, which
        /// is allowed because each belongs to its own contract.
        /// </summary>
        [OperationContract(Name = "GetAllAllowableExemptions()")]
        IExpenseExemptPayrollCategorySummary[] GetAllAllowableExemptions();
        #endregion

        #region validation rules
        /// <summary>
        /// Rules are requested for a type named by its assembly-qualified name string.
        /// </summary>
        [OperationContract(Name = @"GetValidationRules")]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);
        #endregion
}
}
