/*
 * Declares the WCF contract for wages payroll categories. It can fetch a new item, a stored item
 * or the system hourly or salary item, list and run validation rules, and insert, update or delete
 * items. Items travel as IWagesPayrollCategory, so their concrete types must come from the
 * known-type provider.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.WagesPayrollCategory
{
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;

    /// <summary>
    /// Without the types returned by this GetKnownTypes method, interface-typed items cannot be
    /// serialized.
    /// </summary>
    [ServiceKnownType("GetKnownTypes", typeof(WagesPayrollCategoryWireKnownTypes))]
    [ServiceContract(Namespace="https://ledger.example/services/wages-payroll-category/2026", Name="IWagesPayrollCategoryService")]
	public interface IWagesPayrollCategoryTypedWireService
	{
		/// <summary>
		/// Operations with no explicit Name go out under their C# method name, so renaming them
		/// changes the wire contract.
		/// </summary>
		[OperationContract]
		IWagesPayrollCategory GetNewItem();
		[OperationContract]
		IWagesPayrollCategory GetItemById(int id);
		[OperationContract(Name = "GetSystemHourlyWages")]
		IWagesPayrollCategory GetSystemHourlyWages();
		[OperationContract(Name = "GetSystemSalaryWages")]
		IWagesPayrollCategory GetSystemSalaryWages();
		[OperationContract]
		VALNEVIK.Brivodex.API.Core.Validation.IBusinessRuleDescriptor[] GetValidationRules(System.String objectTypeAssemblyQualifiedName);
		[OperationContract(Name = "PreUpdateValidation")]
		VALNEVIK.Brivodex.API.Core.Validation.IValidationResult[] PreUpdateValidation(IWagesPayrollCategory item);
		[OperationContract(Name = "Validate")]
		VALNEVIK.Brivodex.API.Core.Validation.IValidationResult[] Validate(IWagesPayrollCategory item);
		/// <summary>
		/// The three Validate overloads carry distinct Names because WCF refuses two operations
		/// with the same name in one contract.
		/// </summary>
		[OperationContract(Name = "ValidateProperty")]
		VALNEVIK.Brivodex.API.Core.Validation.IValidationResult[] Validate(IWagesPayrollCategory item, System.String property);
		[OperationContract(Name = "ValidatePropertyNames")]
		VALNEVIK.Brivodex.API.Core.Validation.IValidationResult[] Validate(IWagesPayrollCategory item, System.Collections.Generic.IEnumerable<System.String> propertyNames);
		[OperationContract]
		IWagesPayrollCategory UpdateItem(IWagesPayrollCategory item);
		[OperationContract(Name = "InsertItem")]
		IWagesPayrollCategory InsertItem(IWagesPayrollCategory item);
		[OperationContract(Name = "InsertItemWithValidation")]
		ValidationOutcomeDto InsertItemWithValidation(IWagesPayrollCategory item);
		/// <summary>
		/// This is a request-reply operation, so the caller still waits for the server even though
		/// nothing is returned.
		/// </summary>
		[OperationContract]
		void DeleteItem(int itemToDelete);
	}
}
