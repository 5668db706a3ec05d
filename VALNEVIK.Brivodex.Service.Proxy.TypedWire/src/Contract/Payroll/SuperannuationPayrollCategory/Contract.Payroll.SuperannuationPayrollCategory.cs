/*
 * Declares the WCF contract a client uses to reach the superannuation payroll category container
 * service. Three operations build a new container for the expense, after-tax deduction or
 * before-tax deduction kind, three load one of those kinds by id, and two send a container back
 * for processing. Each operation is matched on the wire by its Name string, written like a .NET
 * signature, so C# method names and parameter types may differ from it.
 */
using System.ServiceModel;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationPayrollCategory
{
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;

    /// <summary>
    /// WCF calls the static GetKnownTypes method on this type while building the contract; concrete
    /// types it does not list cannot be serialized where an IObjectSetVersion or
    /// ISuperannuationPayrollCategoryContainer is expected.
    /// </summary>
    [ServiceKnownType("GetKnownTypes", typeof(SuperannuationPayrollCategoryContainerWireKnownTypes))]
    [ServiceContract(Namespace="https://ledger.example/services/superannuation-payroll-category/2026", Name="ISuperannuationPayrollCategoryContainerService")]
	public interface ISuperannuationPayrollCategoryContainerTypedWireService
	{
		/// <summary>
		/// The wire name is taken verbatim from this string, so renaming the method or changing the
		/// array parameter type leaves what the server matches unchanged.
		/// </summary>
		[OperationContract(Name = "GetNewSuperannuationExpenseServiceContainerObject(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
		SuperannuationPayrollCategoryContainerCompositeDto GetNewSuperannuationExpenseServiceContainerObject(VALNEVIK.Brivodex.API.Core.IObjectSetVersion[] objectSetVersions);

		[OperationContract(Name = "GetNewSuperannuationDeductionAfterTaxServiceContainerObject(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
		SuperannuationPayrollCategoryContainerCompositeDto GetNewSuperannuationDeductionAfterTaxServiceContainerObject(VALNEVIK.Brivodex.API.Core.IObjectSetVersion[] objectSetVersions);

		[OperationContract(Name = "GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(System.Collections.Generic.IEnumerable_IObjectSetVersion)")]
		SuperannuationPayrollCategoryContainerCompositeDto GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(VALNEVIK.Brivodex.API.Core.IObjectSetVersion[] objectSetVersions);

		[OperationContract(Name = "GetByIdSuperannuationExpenseServiceContainerObject(System.Collections.Generic.IEnumerable_IObjectSetVersion,int)")]
		SuperannuationPayrollCategoryContainerCompositeDto GetByIdSuperannuationExpenseServiceContainerObject(VALNEVIK.Brivodex.API.Core.IObjectSetVersion[] objectSetVersions, int id);

		[OperationContract(Name = "GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(System.Collections.Generic.IEnumerable_IObjectSetVersion,int)")]
		SuperannuationPayrollCategoryContainerCompositeDto GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(VALNEVIK.Brivodex.API.Core.IObjectSetVersion[] objectSetVersions, int id);

		[OperationContract(Name = "GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(System.Collections.Generic.IEnumerable_IObjectSetVersion,int)")]
		SuperannuationPayrollCategoryContainerCompositeDto GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(VALNEVIK.Brivodex.API.Core.IObjectSetVersion[] objectSetVersions, int id);

		/// <summary>
		/// ProcessContainerWithValidation goes out under this name; the two processing operations
		/// need distinct Names because WCF rejects a contract in which two operations share one.
		/// </summary>
		[OperationContract(Name = "ProcessContainer(TContainerInterface,IEnumerable)")]
		ValidationOutcomeDto ProcessContainerWithValidation(ISuperannuationPayrollCategoryContainer container);

		[OperationContract(Name = "ProcessContainer(TContainerInterface)")]
		ISuperannuationPayrollCategoryContainer ProcessContainer(ISuperannuationPayrollCategoryContainer container);
	}
}
