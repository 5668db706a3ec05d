/*
 * Declares the deduction payroll category contract: fetch an item by id, delete it with or without
 * a validation outcome, and validate an item whole or by properties. It also creates new
 * calculation-basis and limit category references and lists the validation rules for a type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ESAPayroll;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory
{
    [ServiceContract(Name = @"IDeductionPayrollCategoryService", Namespace = @"https://valnevik.com/services/deduction-payroll-category/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(DeductionPayrollCategoryWireKnownTypes))]
    public interface IDeductionPayrollCategoryTypedWireService
    {
        /// <summary>
        /// Gets the item by its record ID.
        /// </summary>
        [OperationContract(Name = @"GetItemById")]
        IDeductionPayrollCategory GetItemById(int id);

        [OperationContract(Name = @"DeleteItem")]
        void DeleteItem(int itemToDelete);

        [OperationContract(Name = @"DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        /// <summary>
        /// The three Validate overloads share a method name, so each carries a distinct Name; WCF
        /// rejects a contract where two operations resolve to the same name.
        /// </summary>
        [OperationContract(Name = @"Validate")]
        IValidationResult[] Validate(IDeductionPayrollCategory item);

        [OperationContract(Name = @"ValidateProperty")]
        IValidationResult[] Validate(IDeductionPayrollCategory item, string property);

        [OperationContract(Name = @"ValidatePropertyNames")]
        IValidationResult[] Validate(IDeductionPayrollCategory item, System.Collections.Generic.IEnumerable<string> propertyNames);

        #region class specific
        /// <summary>
        /// This Name includes the parentheses, so the wire operation is literally
        /// GetNewDeductionCalculationBasisPayrollCategoryRef() and a client contract must use the
        /// same string.
        /// </summary>
        [OperationContract(Name = "GetNewDeductionCalculationBasisPayrollCategoryRef()")]
        IDeductionCalculationBasisPayrollCategoryRef GetNewDeductionCalculationBasisPayrollCategoryRef();

        [OperationContract(Name = "GetNewDeductionLimitPayrollCategoryRef()")]
        IDeductionLimitPayrollCategoryRef GetNewDeductionLimitPayrollCategoryRef();
        #endregion

        #region validation rules
        /// <summary>
        /// The target type is passed as its assembly-qualified name, a plain string, and the rules
        /// come back as descriptors.
        /// </summary>
        [OperationContract(Name = @"GetValidationRules")]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);
        #endregion
}
}
