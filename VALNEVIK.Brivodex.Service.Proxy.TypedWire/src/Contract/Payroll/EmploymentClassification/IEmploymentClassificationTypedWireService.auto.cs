/*
 * Declares the full employment classification contract: create, fetch one or all, insert, update
 * and delete items, with each write offered plain or with a validation outcome. It also validates
 * items or named properties and looks up validation rules for a type.
 */
using System.Collections.Generic;
using System.ServiceModel;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Core.Validation;
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification
{
    [ServiceContract(Name = @"IEmploymentClassificationService", Namespace = @"https://valnevik.com/services/employment-classification/2026")]
    [ServiceKnownType("GetKnownTypes", typeof(EmploymentClassificationWireKnownTypes))]
    public interface IEmploymentClassificationTypedWireService
    {
        [OperationContract(Name = @"GetNewItem")]
        IEmploymentClassification GetNewItem();

        /// <summary>
        /// Gets the item by its record ID.
        /// </summary>
        [OperationContract(Name = @"GetItemById")]
        IEmploymentClassification GetItemById(int id);

        [OperationContract(Name = @"GetAllItems")]
        IEmploymentClassification[] GetAllItems();

        /// <summary>
        /// Insert, update and delete each come in two forms; the WithValidation form returns a
        /// ValidationOutcomeDto where the plain form returns the entity or nothing.
        /// </summary>
        [OperationContract(Name = @"InsertItem")]
        IEmploymentClassification InsertItem(IEmploymentClassification item);

        [OperationContract(Name = @"InsertItemWithValidation")]
        ValidationOutcomeDto InsertItemWithValidation(IEmploymentClassification item);

        [OperationContract(Name = @"UpdateItem")]
        IEmploymentClassification UpdateItem(IEmploymentClassification item);

        [OperationContract(Name = @"UpdateItemWithValidation")]
        ValidationOutcomeDto UpdateItemWithValidation(IEmploymentClassification item);

        [OperationContract(Name = @"DeleteItem")]
        void DeleteItem(int itemToDelete);

        [OperationContract(Name = @"DeleteItemWithValidation")]
        ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete);

        /// <summary>
        /// Validate has three overloads, named Validate, ValidateProperty and ValidatePropertyNames
        /// so every operation in the contract has a unique name.
        /// </summary>
        [OperationContract(Name = @"Validate")]
        IValidationResult[] Validate(IEmploymentClassification item);

        [OperationContract(Name = @"ValidateProperty")]
        IValidationResult[] Validate(IEmploymentClassification item, string property);

        [OperationContract(Name = @"ValidatePropertyNames")]
        IValidationResult[] Validate(IEmploymentClassification item, System.Collections.Generic.IEnumerable<string> propertyNames);

        #region validation rules
        /// <summary>
        /// The type whose rules are wanted is named by its assembly-qualified name string.
        /// </summary>
        [OperationContract(Name = @"GetValidationRules")]
        IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName);
        #endregion
}
}
