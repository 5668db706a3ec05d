/*
 * Declares the wire contract for an expense payroll category container.
 * ExpensePayrollCategoryWireKnownTypes yields the runtime classes behind the expense category's
 * interfaces, validation types and plain CLR types. ExpensePayrollCategoryContainerWireKnownTypes
 * joins the shared composite list with that list. It then registers a wider set of category
 * interfaces, covering base, wages, deduction and superannuation categories with their ref types,
 * and ends with the composite DTO. Both lists are lazy iterators, so every enumeration calls
 * NewOrderedInstance again for each interface entry.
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

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory
{
    public static class ExpensePayrollCategoryWireKnownTypes
    {
        /// <summary>
        /// provider is not read. Each interface entry creates an instance only to take its runtime
        /// type, because an interface-typed member can be read back only when its concrete class is
        /// known to the serializer.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            yield return ARLiveDynamicType<IExpensePayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IExpenseCalculationBasisPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IExpenseLimitPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IExpenseExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IExpenseExemptPayrollCategorySummary>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);

            // Plain CLR types are listed so that values of these types are accepted in members
            // declared with a broader type, such as object.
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
    /// Serialized as ValidationOutcome in the expense category namespace. Order values 1 to 3 fix
    /// the element sequence that both ends must share.
    /// </summary>
    [DataContract(Name = "ValidationOutcome", Namespace = "https://payroll.example/services/expense-payroll-category/2026")]
    public class ValidationOutcomeDto
    {
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// This member is declared as the container interface, so deserializing it needs the
        /// container's runtime class to be present in a known-type list.
        /// </summary>
        [DataMember(Order = 3)]
        public IExpensePayrollCategoryContainer ProcessedContainer { get; set; }
    }

    /// <summary>
    /// Its contract namespace is not the one that ValidationOutcomeDto above uses. The serializer
    /// matches the exact string, so both ends must use this value.
    /// </summary>
    [DataContract(Name = "ExpensePayrollCategoryContainerComposite", Namespace = "https://payroll.example/services/category-container/2026")]
    public sealed class ExpensePayrollCategoryContainerCompositeDto
        : CompositeEnvelopeDtoBase<IExpensePayrollCategoryContainer>
    {
    }

    public static class ExpensePayrollCategoryContainerWireKnownTypes
    {
        /// <summary>
        /// provider is forwarded unchanged to both nested lists. The rest of the sequence registers
        /// runtime classes for the base category interface, for wages and wages group categories,
        /// and for deduction and superannuation categories with their calculation basis, limit and
        /// exempt refs. Members typed by any of those interfaces can therefore be read back.
        /// </summary>
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach (var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            foreach (var type in ExpensePayrollCategoryWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<IExpensePayrollCategoryContainer>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IPayrollCategoryBase>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IWagesPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IWagesGroupPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionCalculationBasisPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionLimitPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IDeductionExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISuperannuationDeductionBeforeTaxPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISuperannuationDeductionAfterTaxPayrollCategory>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISuperannuationCalculationBasisPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<ISuperannuationLimitPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IExpenseExemptPayrollCategoryRef>.NewOrderedInstance().GetType();
            yield return ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
            yield return typeof(RuleParameter);
            yield return typeof(Tuple<int, int>);

            // The DTO is a concrete class, so it is listed directly with typeof.
            yield return typeof(ExpensePayrollCategoryContainerCompositeDto);
        }
    }
}
