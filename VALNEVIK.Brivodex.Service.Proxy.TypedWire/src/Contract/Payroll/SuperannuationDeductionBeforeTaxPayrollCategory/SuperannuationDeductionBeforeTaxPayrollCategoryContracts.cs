/*
 * Defines the outcome contract for before-tax superannuation deduction category calls and the
 * known-type list its serializer needs. The list maps the category interface and four reference
 * and summary interfaces to the runtime types of newly built instances, then adds the validation
 * types, this outcome DTO, RuleParameter, int and string. Apart from the category interface it
 * matches the after-tax list entry for entry, and the superannuation container list merges it in.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory
{
	/// <summary>
	/// Same two members as the after-tax outcome; the separate Namespace is what stops the
	/// serializer treating the two ValidationOutcome contracts as one name clash.
	/// </summary>
	[DataContract(Name = "ValidationOutcome", Namespace = "https://valnevik.com/services/superannuation-deduction-before-tax-payroll-category/2026")]
	public sealed class ValidationOutcomeDto
	{
		[DataMember(Order = 1)]
		public bool Success { get; set; }

		[DataMember(Order = 2)]
		public IValidationResult[] ValidationResults { get; set; }
	}

	public static class SuperannuationDeductionBeforeTaxPayrollCategoryWireKnownTypes
	{
		public static IEnumerable<System.Type> GetKnownTypes(System.Reflection.ICustomAttributeProvider provider)
		{
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<ISuperannuationDeductionBeforeTaxPayrollCategory>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Brivodex.API.ValueObjects.ISuperannuationCalculationBasisPayrollCategoryRef>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Brivodex.API.ValueObjects.ISuperannuationLimitPayrollCategoryRef>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Brivodex.API.ValueObjects.ISuperannuationExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Brivodex.API.ValueObjects.ISuperannuationExemptPayrollCategorySummary>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
			yield return typeof(ValidationOutcomeDto);
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
			yield return typeof(RuleParameter);
			yield return typeof(int);
			yield return typeof(string);
		}
	}
}
