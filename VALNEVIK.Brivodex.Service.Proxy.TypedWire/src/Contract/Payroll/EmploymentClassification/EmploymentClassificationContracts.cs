/*
 * Defines the wire contracts for employment classification calls and the list of types their
 * serializer must recognise. GetKnownTypes mixes the runtime types of library-built instances with
 * plain CLR types, including the ValidationOutcomeDto declared below, so an outcome whose
 * SavedItem or ValidationResults hold interface-typed objects can be read back. The composite DTO
 * closes the shared envelope over the employment classification list container.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification
{
	public static class EmploymentClassificationWireKnownTypes
	{
		public static System.Collections.Generic.IEnumerable<System.Type> GetKnownTypes(System.Reflection.ICustomAttributeProvider provider)
		{
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IEmploymentClassification>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
			yield return typeof(RuleParameter);
			yield return typeof(ValidationOutcomeDto);
			yield return typeof(int);
			yield return typeof(string);
			yield return typeof(decimal);
			yield return typeof(double);
			yield return typeof(long);
			yield return typeof(bool);
			yield return typeof(System.DateTime);
			yield return typeof(System.Guid);
		}
	}

	/// <summary>
	/// Shares the contract name ValidationOutcome with the other payroll outcome DTOs; only the
	/// Namespace keeps them apart, and the serializer rejects two known types with the same name
	/// and namespace.
	/// </summary>
	[DataContract(Name = "ValidationOutcome", Namespace = "https://valnevik.com/services/employment-classification/2026")]
	public sealed class ValidationOutcomeDto
	{
		[DataMember(Order = 1)]
		public bool Success { get; set; }

		[DataMember(Order = 2)]
		public IValidationResult[] ValidationResults { get; set; }

		[DataMember(Order = 3)]
		public IEmploymentClassification SavedItem { get; set; }
	}

	[DataContract(Name = "EmploymentClassificationListContainerComposite", Namespace = "https://valnevik.com/services/employment-classification/2026")]
	public sealed class EmploymentClassificationListContainerCompositeDto : CompositeEnvelopeDtoBase<IEmploymentClassificationListContainer>
	{
		public EmploymentClassificationListContainerCompositeDto()
		{
		}
	}
}
