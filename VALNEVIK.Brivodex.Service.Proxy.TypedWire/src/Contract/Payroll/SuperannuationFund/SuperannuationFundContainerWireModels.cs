/*
 * Declares the superannuation fund contracts. There is a validation outcome, a composite envelope
 * for a single fund container, a composite envelope for a fund list container, and the fund-level
 * known-type list that SuperannuationFundContainerWireKnownTypes nests. All three data contracts
 * share one namespace and differ only by Name, and the two together form each contract's qualified
 * name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund
{
    [DataContract(Name = "ValidationOutcome", Namespace = "https://payroll.example/services/superannuation-fund/2026")]
    public sealed class ValidationOutcomeDto
    {
        /// <summary>
        /// Order values 1 to 3 fix the sequence Success, ValidationResults, ProcessedContainer on
        /// the wire.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// Declared as the interface, so reading it back depends on the container's runtime class
        /// being yielded by SuperannuationFundContainerWireKnownTypes.
        /// </summary>
        [DataMember(Order = 3)]
        public ISuperannuationFundContainer ProcessedContainer { get; set; }
    }

    [DataContract(Name = "SuperannuationFundContainerComposite", Namespace = "https://payroll.example/services/superannuation-fund/2026")]
    public sealed class SuperannuationFundContainerCompositeDto : CompositeEnvelopeDtoBase<ISuperannuationFundContainer>
    {
    }

    [DataContract(Name = "SuperannuationFundListContainerComposite", Namespace = "https://payroll.example/services/superannuation-fund/2026")]
    public sealed class SuperannuationFundListContainerCompositeDto : CompositeEnvelopeDtoBase<ISuperannuationFundListContainer>
    {
    }

    public static class SuperannuationFundWireKnownTypes
    {
        /// <summary>
        /// Unlike the category lists, this one yields ValidationOutcomeDto itself and has no
        /// Tuple&lt;int, int&gt; entry. provider is not read, and each interface entry constructs
        /// an instance only to take its runtime type.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            yield return ARLiveDynamicType<ISuperannuationFund>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);
            yield return typeof(ValidationOutcomeDto);

            // Plain CLR types are registered so they can be accepted in members whose declared
            // type is broader than the value, such as object.
            yield return typeof(int);
            yield return typeof(string);
            yield return typeof(decimal);
            yield return typeof(double);
            yield return typeof(long);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(Guid);
        }
    }
}
