/*
 * Declares the wire contract for an entitlement payroll category container.
 * EntitlementPayrollCategoryWireKnownTypes yields the runtime classes behind the category,
 * calculation basis, exempt ref and exempt summary interfaces, the validation types, and plain CLR
 * types. EntitlementPayrollCategoryContainerWireKnownTypes joins the shared composite list with
 * that list, adds container-level interface types, and then adds the two DTOs. Both lists are lazy
 * iterators that rerun on every enumeration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory
{
    public static class EntitlementPayrollCategoryWireKnownTypes
    {
        /// <summary>
        /// Follows the static shape used for a known-type provider method, and provider is not
        /// read. Each interface entry builds an instance only so its concrete runtime class can be
        /// registered for interface-typed members.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            yield return ARLiveDynamicType<IEntitlementPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEntitlementCalculationBasisPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEntitlementExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEntitlementExemptPayrollCategorySummary>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);

            // These plain CLR types can then be accepted wherever a member's declared type is
            // broader than the value it holds, such as object.
            yield return typeof(int);
            yield return typeof(string);
            yield return typeof(decimal);
            yield return typeof(double);
            yield return typeof(long);
            yield return typeof(bool);
            yield return typeof(DateTime);
            yield return typeof(Guid);
            yield return typeof(Tuple<int, int>);
        }
    }

    /// <summary>
    /// This namespace, not the shared name ValidationOutcome, separates this contract from the
    /// same-named outcomes in the other payroll contracts.
    /// </summary>
    [DataContract(Name = "ValidationOutcome", Namespace = "https://payroll.example/services/entitlement-payroll-category/2026")]
    public sealed class ValidationOutcomeDto
    {
        /// <summary>
        /// Order sets the element sequence on the wire, and both ends must use the same values.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// Because the member is typed as the container interface, its runtime class must appear in
        /// EntitlementPayrollCategoryContainerWireKnownTypes for it to deserialize.
        /// </summary>
        [DataMember(Order = 3)]
        public IEntitlementPayrollCategoryContainer ProcessedContainer { get; set; }
    }

    /// <summary>
    /// Has no members of its own. It only binds CompositeEnvelopeDtoBase to the entitlement
    /// container interface under this contract name and namespace.
    /// </summary>
    [DataContract(Name = "EntitlementPayrollCategoryContainerComposite", Namespace = "https://payroll.example/services/entitlement-payroll-category/2026")]
    public sealed class EntitlementPayrollCategoryContainerCompositeDto
        : CompositeEnvelopeDtoBase<IEntitlementPayrollCategoryContainer>
    {
    }

    public static class EntitlementPayrollCategoryContainerWireKnownTypes
    {
        /// <summary>
        /// Yields shared composite types, then the entitlement category list, then container-level
        /// types, and then the DTOs. The container-level set registers hourly group categories,
        /// where the deduction container registers wages group categories.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            foreach (var type in EntitlementPayrollCategoryWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IEntitlementPayrollCategoryContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IWagesPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IHourlyGroupPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IEntitlementExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);
            yield return typeof(Tuple<int, int>);

            yield return typeof(EntitlementPayrollCategoryContainerCompositeDto);
            yield return typeof(ValidationOutcomeDto);
        }
    }
}
