/*
 * Declares the wire contract for a deduction payroll category container. It has two lazy
 * known-type lists and two data contracts. DeductionPayrollCategoryWireKnownTypes yields the
 * runtime classes behind the category's own interfaces, then plain CLR types.
 * DeductionPayrollCategoryContainerWireKnownTypes joins the shared composite list, that category
 * list and the container-level interface types, then adds the two DTO classes. Because both lists
 * are iterators, each enumeration runs them again and calls NewOrderedInstance afresh for every
 * interface entry.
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

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory
{
    public static class DeductionPayrollCategoryWireKnownTypes
    {
        /// <summary>
        /// Has the static shape that a KnownTypeAttribute or ServiceKnownTypeAttribute method name
        /// refers to, and provider is not read. Each interface entry builds an instance only to
        /// take its runtime type. The serializer needs the concrete class behind an interface-typed
        /// member, and the interface alone is not enough.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            yield return ARLiveDynamicType<IDeductionPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionCalculationBasisPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionLimitPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionExemptPayrollCategorySummary>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);

            // Listing plain CLR types lets the serializer accept values of these types wherever a
            // member's declared type is broader, such as object.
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
    /// Name and Namespace together form the contract's qualified name. The other
    /// ValidationOutcomeDto classes shown reuse the name ValidationOutcome under different
    /// namespaces, so this namespace string is what keeps them apart on the wire.
    /// </summary>
    [DataContract(Name = "ValidationOutcome", Namespace = "https://payroll.example/services/deduction-payroll-category/2026")]
    public sealed class ValidationOutcomeDto
    {
        /// <summary>
        /// Order fixes the element sequence: Success, then ValidationResults, then
        /// ProcessedContainer. Changing an Order value changes the wire layout, which both ends
        /// must agree on.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// This member is typed as an interface, so reading it back depends on the container's
        /// runtime class being yielded by DeductionPayrollCategoryContainerWireKnownTypes.
        /// </summary>
        [DataMember(Order = 3)]
        public IDeductionPayrollCategoryContainer ProcessedContainer { get; set; }
    }

    /// <summary>
    /// Adds no members. It only closes CompositeEnvelopeDtoBase over the container interface and
    /// gives it its own contract name and namespace.
    /// </summary>
    [DataContract(Name = "DeductionPayrollCategoryContainerComposite", Namespace = "https://payroll.example/services/deduction-payroll-category/2026")]
    public sealed class DeductionPayrollCategoryContainerCompositeDto
        : CompositeEnvelopeDtoBase<IDeductionPayrollCategoryContainer>
    {
    }

    public static class DeductionPayrollCategoryContainerWireKnownTypes
    {
        /// <summary>
        /// Yields in this order: shared composite types, the deduction category types,
        /// container-level interface types, then the two DTO classes. provider is passed unchanged
        /// to both nested lists.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            foreach (var type in DeductionPayrollCategoryWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IDeductionPayrollCategoryContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IWagesPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IWagesGroupPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionExemptPayrollCategorySummary>.NewOrderedInstance().GetType();

            yield return typeof(DeductionPayrollCategoryContainerCompositeDto);
            yield return typeof(ValidationOutcomeDto);
        }
    }
}
