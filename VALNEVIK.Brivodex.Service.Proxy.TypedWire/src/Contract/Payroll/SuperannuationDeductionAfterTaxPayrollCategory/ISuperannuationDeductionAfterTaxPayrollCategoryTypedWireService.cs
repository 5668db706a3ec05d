/*
 * Declares the WCF contract for after-tax superannuation deduction payroll categories. It offers
 * get by id, validation rules, whole or per-property validation, delete with or without a
 * validation outcome, update, new reference objects, and allowable exemption summaries. The
 * before-tax contract has the same set without UpdateItem.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionAfterTaxPayrollCategory
{
    [ServiceContract(Namespace = "https://valnevik.com/services/superannuation-deduction-after-tax-payroll-category/2026", Name = "ISuperannuationDeductionAfterTaxPayrollCategoryService")]
    [ServiceKnownType(nameof(SuperannuationDeductionAfterTaxPayrollCategoryWireKnownTypes.GetKnownTypes), typeof(SuperannuationDeductionAfterTaxPayrollCategoryWireKnownTypes))]
    public interface ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService
    {
        /// <summary>
        /// An operation with no Name is published under its method name, so renaming this method
        /// changes the wire contract.
        /// </summary>
        [OperationContract]
        ISuperannuationDeductionAfterTaxPayrollCategory GetItemById(int id);

        /// <summary>
        /// Takes the target type as an assembly-qualified name string and returns the
        /// IBusinessRuleDescriptor array for it.
        /// </summary>
        [OperationContract]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);

        /// <summary>
        /// A WCF contract rejects duplicate operation names, so the three Validate overloads are
        /// published as Validate, ValidateProperty and ValidatePropertyNames.
        /// </summary>
        [OperationContract(Name = "Validate")]
        IValidationResult[] Validate(ISuperannuationDeductionAfterTaxPayrollCategory item);

        [OperationContract(Name = "ValidateProperty")]
        IValidationResult[] Validate(ISuperannuationDeductionAfterTaxPayrollCategory item, string property);

        [OperationContract(Name = "ValidatePropertyNames")]
        IValidationResult[] Validate(ISuperannuationDeductionAfterTaxPayrollCategory item, IEnumerable<string> propertyNames);

        [OperationContract(Name = "DeleteItem")]
        void DeleteItem(int itemToDelete);

        /// <summary>
        /// Returns a ValidationOutcomeDto, while DeleteItem returns nothing and can report a
        /// problem only as an exception on the caller.
        /// </summary>
        [OperationContract(Name = "DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        [OperationContract(Name = "UpdateItem")]
        ISuperannuationDeductionAfterTaxPayrollCategory UpdateItem(ISuperannuationDeductionAfterTaxPayrollCategory item);

        /// <summary>
        /// This and the next two operations take no arguments, and each returns a ref object of its
        /// own interface type.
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
