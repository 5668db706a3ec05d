/*
 * Declares the WCF contract for before-tax superannuation deduction payroll categories. It offers
 * get by id, validation rules, whole or per-property validation, delete with or without a
 * validation outcome, new reference objects, and allowable exemption summaries. Unlike the
 * after-tax contract, it declares no UpdateItem.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory
{
    [ServiceContract(Namespace = "https://valnevik.com/services/superannuation-deduction-before-tax-payroll-category/2026", Name = "ISuperannuationDeductionBeforeTaxPayrollCategoryService")]
    [ServiceKnownType(nameof(SuperannuationDeductionBeforeTaxPayrollCategoryWireKnownTypes.GetKnownTypes), typeof(SuperannuationDeductionBeforeTaxPayrollCategoryWireKnownTypes))]
    public interface ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService
    {
        /// <summary>
        /// Published under its method name because no Name is set, so renaming the method changes
        /// the wire contract.
        /// </summary>
        [OperationContract]
        ISuperannuationDeductionBeforeTaxPayrollCategory GetItemById(int id);

        [OperationContract]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);

        /// <summary>
        /// The Names Validate, ValidateProperty and ValidatePropertyNames keep the overloads apart,
        /// since a WCF contract rejects duplicate operation names.
        /// </summary>
        [OperationContract(Name = "Validate")]
        IValidationResult[] Validate(ISuperannuationDeductionBeforeTaxPayrollCategory item);

        [OperationContract(Name = "ValidateProperty")]
        IValidationResult[] Validate(ISuperannuationDeductionBeforeTaxPayrollCategory item, string property);

        [OperationContract(Name = "ValidatePropertyNames")]
        IValidationResult[] Validate(ISuperannuationDeductionBeforeTaxPayrollCategory item, IEnumerable<string> propertyNames);

        [OperationContract(Name = "DeleteItem")]
        void DeleteItem(int itemToDelete);

        /// <summary>
        /// Returns a ValidationOutcomeDto, while DeleteItem returns nothing and reports problems
        /// only as exceptions on the caller.
        /// </summary>
        [OperationContract(Name = "DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        /// <summary>
        /// These three ref getters take no arguments, and each returns its own interface type.
        /// </summary>
        [OperationContract]
        ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef();

        [OperationContract]
        ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef();

        [OperationContract]
        ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef();

        [OperationContract]
        ISuperannuationExemptPayrollCategorySummary[] GetAllAllowableExemptions();
    }
}
