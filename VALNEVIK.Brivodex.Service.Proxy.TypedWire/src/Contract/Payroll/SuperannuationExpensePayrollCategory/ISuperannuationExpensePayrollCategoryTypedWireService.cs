/*
 * Declares the WCF contract for superannuation expense payroll categories. It has the same get,
 * rules, validate, delete and new-ref operations as the deduction contracts, plus a list of
 * superannuation guarantee categories and a bulk update of super rates. Interface-typed values are
 * resolved through SuperannuationExpensePayrollCategoryWireKnownTypes.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationExpensePayrollCategory
{
    [ServiceContract(Namespace = "https://valnevik.com/services/superannuation-expense-payroll-category/2026", Name = "ISuperannuationExpensePayrollCategoryService")]
    [ServiceKnownType(nameof(SuperannuationExpensePayrollCategoryWireKnownTypes.GetKnownTypes), typeof(SuperannuationExpensePayrollCategoryWireKnownTypes))]
    public interface ISuperannuationExpensePayrollCategoryTypedWireService
    {
        /// <summary>
        /// Published under its method name because no Name is set, so renaming the method changes
        /// the wire contract.
        /// </summary>
        [OperationContract]
        ISuperannuationExpensePayrollCategory GetItemById(int id);

        [OperationContract]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);

        /// <summary>
        /// The distinct Names keep the three Validate overloads apart, since a WCF contract rejects
        /// duplicate operation names.
        /// </summary>
        [OperationContract(Name = "Validate")]
        IValidationResult[] Validate(ISuperannuationExpensePayrollCategory item);

        [OperationContract(Name = "ValidateProperty")]
        IValidationResult[] Validate(ISuperannuationExpensePayrollCategory item, string property);

        [OperationContract(Name = "ValidatePropertyNames")]
        IValidationResult[] Validate(ISuperannuationExpensePayrollCategory item, IEnumerable<string> propertyNames);

        [OperationContract(Name = "DeleteItem")]
        void DeleteItem(int itemToDelete);

        /// <summary>
        /// Returns a ValidationOutcomeDto, while DeleteItem returns nothing and reports problems
        /// only as exceptions on the caller.
        /// </summary>
        [OperationContract(Name = "DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        [OperationContract]
        ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef();

        [OperationContract]
        ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef();

        [OperationContract]
        ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef();

        [OperationContract]
        ISuperannuationExemptPayrollCategorySummary[] GetAllAllowableExemptions();

        /// <summary>
        /// Returns an array of the same ISuperannuationExpensePayrollCategory interface that
        /// GetItemById returns.
        /// </summary>
        [OperationContract]
        ISuperannuationExpensePayrollCategory[] GetSuperannuationGuaranteeCategories();

        /// <summary>
        /// Sends a concrete Dictionary that maps an int payroll category id to a decimal rate. As a
        /// void request-reply call, it returns once the host replies.
        /// </summary>
        [OperationContract]
        void UpdateSuperRatesForPayrollCategories(Dictionary<int, decimal> payrollCategoriesWithRates);
    }
}
