/*
 * Defines the wages payroll category outcome contract and its known-type list. The list maps the
 * wages category interface and its exempt reference and summary interfaces to the runtime types of
 * freshly built instances, then adds validation types, the outcome DTO, RuleParameter, int and
 * string; the superannuation container list folds it in.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.WagesPayrollCategory
{
	/// <summary>
	/// Returns the saved item like the employment classification outcome; the distinct Namespace
	/// keeps this ValidationOutcome contract apart from its namesakes.
	/// </summary>
	[DataContract(Name = "ValidationOutcome", Namespace = "https://valnevik.com/services/wages-payroll-category/2026")]
	public sealed class ValidationOutcomeDto
	{
		[DataMember(Order = 1)]
		public bool Success { get; set; }

		[DataMember(Order = 2)]
		public IValidationResult[] ValidationResults { get; set; }

		[DataMember(Order = 3)]
		public IWagesPayrollCategory SavedItem { get; set; }
	}

	public static class WagesPayrollCategoryWireKnownTypes
	{
		public static IEnumerable<System.Type> GetKnownTypes(System.Reflection.ICustomAttributeProvider provider)
		{
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IWagesPayrollCategory>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategorySummary>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
			yield return typeof(ValidationOutcomeDto);
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
			yield return typeof(RuleParameter);
			yield return typeof(int);
			yield return typeof(string);
		}
	}
}
