/*
 * Defines the composite envelope and outcome contracts for the superannuation payroll category
 * container, plus the merged known-type list its serializer needs. GetKnownTypes streams, in
 * order, the shared envelope types from CompositeWireKnownTypes, then the expense, after-tax,
 * before-tax and wages category lists, then the container's own types. Because each category list
 * registers its own ValidationOutcomeDto under a separate namespace, all five outcome contracts
 * coexist in the one set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionAfterTaxPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationExpensePayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.WagesPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationPayrollCategory
{
	/// <summary>
	/// Composite envelope for the Superannuation payroll category container.
	/// </summary>
	[DataContract(Name = "SuperannuationPayrollCategoryContainerComposite", Namespace = "https://valnevik.com/services/superannuation-payroll-category/2026")]
	public sealed class SuperannuationPayrollCategoryContainerCompositeDto : CompositeEnvelopeDtoBase<ISuperannuationPayrollCategoryContainer>
	{
		/// <summary>
		/// DataContractSerializer does not run constructors when deserializing, so setup placed
		/// here would affect only instances created in code.
		/// </summary>
		public SuperannuationPayrollCategoryContainerCompositeDto()
		{
		}
	}

	[DataContract(Name = "ValidationOutcome", Namespace = "https://valnevik.com/services/superannuation-payroll-category/2026")]
	public sealed class ValidationOutcomeDto
	{
		[DataMember(Order = 1)]
		public bool Success { get; set; }

		[DataMember(Order = 2)]
		public IValidationResult[] ValidationResults { get; set; }

		[DataMember(Order = 3)]
		public ISuperannuationPayrollCategoryContainer ProcessedContainer { get; set; }
	}

	public static class SuperannuationPayrollCategoryContainerWireKnownTypes
	{
		public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
		{
			// The provider is passed through unchanged and nothing is deduplicated: the stream
			// holds 111 entries, with int, string and the IValidationResult type repeated, and
			// IWagesPayrollCategory's type arriving both from the wages list and again below.
			foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
				yield return type;

			foreach (var type in SuperannuationExpensePayrollCategoryWireKnownTypes.GetKnownTypes(provider))
				yield return type;

			foreach (var type in SuperannuationDeductionAfterTaxPayrollCategoryWireKnownTypes.GetKnownTypes(provider))
				yield return type;

			foreach (var type in SuperannuationDeductionBeforeTaxPayrollCategoryWireKnownTypes.GetKnownTypes(provider))
				yield return type;

			foreach (var type in WagesPayrollCategoryWireKnownTypes.GetKnownTypes(provider))
				yield return type;

			yield return ARLiveDynamicType<ISuperannuationPayrollCategoryContainer>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<ISuperannuationPayrollCategory>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IWagesPayrollCategory>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IWagesGroupPayrollCategory>.NewOrderedInstance().GetType();
			yield return ARLiveDynamicType<IWagesExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
			yield return typeof(SuperannuationPayrollCategoryContainerCompositeDto);

			// Resolves to this namespace's ValidationOutcomeDto, since C# searches the enclosing
			// namespace before using directives; the four imported outcome types already came
			// through the category lists above.
			yield return typeof(ValidationOutcomeDto);

			yield return typeof(int[]);
			yield return typeof(ReadOnlyCollection<int>);
		}
	}
}
