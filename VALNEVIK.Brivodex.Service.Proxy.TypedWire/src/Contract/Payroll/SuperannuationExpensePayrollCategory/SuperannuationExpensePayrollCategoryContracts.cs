/*
 * Defines the outcome contract for superannuation expense category calls and the types its
 * serializer must accept. GetKnownTypes yields the runtime types of instances built for the
 * expense category and its four reference and summary interfaces, then validation types, this
 * outcome DTO, RuleParameter and two primitives. It differs from the deduction lists only by also
 * registering Dictionary<int, decimal>, and the superannuation container list merges it in.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationExpensePayrollCategory
{
	/// <summary>
	/// Holds just Success and ValidationResults; its own Namespace keeps it distinct from the other
	/// ValidationOutcome contracts gathered into the container's known types.
	/// </summary>
	[DataContract(Name = "ValidationOutcome", Namespace = "https://valnevik.com/services/superannuation-expense-payroll-category/2026")]
	public sealed class ValidationOutcomeDto
	{
		[DataMember(Order = 1)]
		public bool Success { get; set; }

		[DataMember(Order = 2)]
		public IValidationResult[] ValidationResults { get; set; }
	}

	public static class SuperannuationExpensePayrollCategoryWireKnownTypes
	{
		public static IEnumerable<System.Type> GetKnownTypes(System.Reflection.ICustomAttributeProvider provider)
		{
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<ISuperannuationExpensePayrollCategory>.NewOrderedInstance().GetType();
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
			yield return typeof(Dictionary<int, decimal>);
		}
	}
}
