/*
 * Converts an expense payroll category container between its local form and a wire instance, in
 * both directions. ToWire builds a new dynamic wire instance, bulk-copies every writable interface
 * property not named in ContainerExcludedProperties, and then sets each excluded property itself
 * through its own adapter, so nested categories, refs and rules get their matching wire or local
 * types. ApplyWire does the reverse onto a new or a given container, using the same exclusion set.
 * Sequences come out as new arrays, and exempt pairs as new tuples. Properties that may not be
 * directly assignable go through SetIfWritable, which sets them by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory.Adapter
{
    /// <summary>Browser-friendly container input to TypedWire wire model.</summary>
    public static class ExpensePayrollCategoryContainerContractAdapter
    {
        /// <summary>
        /// Throws on a null container; any nested value that is null on the container stays null on
        /// the wire instead of throwing.
        /// </summary>
        public static IExpensePayrollCategoryContainer ToWire(IExpensePayrollCategoryContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            // The result is a separate dynamic instance of the interface, not the caller's
            // container, which is only read from here.
            IExpensePayrollCategoryContainer wire = ARLiveDynamicType<IExpensePayrollCategoryContainer>.NewOrderedInstance();
            // The six excluded properties hold nested objects that need their own conversion, so
            // the bulk copy skips them and the lines below assign each one explicitly.
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                container,
                wire,
                ContainerExcludedProperties);

            // The expense category itself goes through ExpensePayrollCategoryClientAdapter rather
            // than the generic copier.
            wire.PayrollCategory = container.PayrollCategory == null
                ? null
                : ExpensePayrollCategoryClientAdapter.ToWire(container.PayrollCategory);
            // Wages and limit categories can be any payroll category subtype, so they go through
            // the runtime interface switch in ToWirePayrollCategoryBase.
            wire.WagesPayrollCategory = ToWirePayrollCategoryBase(container.WagesPayrollCategory);
            wire.LimitPayrollCategory = ToWirePayrollCategoryBase(container.LimitPayrollCategory);
            // The exempt list and the linked-employee id lists become new arrays, so the wire
            // object shares no list instance with the source container.
            wire.ExemptList = CopyExemptList(container.ExemptList);
            wire.AddLinkedEmployees = CopyIntSequence(container.AddLinkedEmployees);
            wire.RemoveLinkedEmployees = CopyIntSequence(container.RemoveLinkedEmployees);

            // These three properties are assigned by name through TypedWireReadonlyLeafSetter
            // rather than by direct property assignment.
            SetIfWritable(
                wire,
                nameof(IExpensePayrollCategoryContainer.NewExemptionPayrollCategoryRef),
                container.NewExemptionPayrollCategoryRef == null
                    ? null
                    : TypedWirePropertyCopier.CreateWire(container.NewExemptionPayrollCategoryRef));
            SetIfWritable(
                wire,
                nameof(IExpensePayrollCategoryContainer.SelectedEmployees),
                CopyIntSequence(container.SelectedEmployees));
            // Rule descriptors are converted to their wire form by
            // TypedWireBusinessRuleDescriptorAdapter.
            SetIfWritable(
                wire,
                nameof(IExpensePayrollCategoryContainer.ExpensePayrollCategoryRules),
                TypedWireBusinessRuleDescriptorAdapter.ToWire(container.ExpensePayrollCategoryRules));

            return wire;
        }

        /// <summary>
        /// Builds a fresh ExpensePayrollCategoryContainer and fills it from the wire instance
        /// through the two-argument overload.
        /// </summary>
        public static IExpensePayrollCategoryContainer ApplyWire(IExpensePayrollCategoryContainer wire)
        {
            if (wire == null)
            {
                throw new ArgumentNullException(nameof(wire));
            }

            var container = new ExpensePayrollCategoryContainer();
            ApplyWire(container, wire);
            return container;
        }

        /// <summary>
        /// Overwrites the given container's properties with the wire values; both arguments are
        /// required.
        /// </summary>
        public static void ApplyWire(IExpensePayrollCategoryContainer container, IExpensePayrollCategoryContainer wire)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            if (wire == null)
            {
                throw new ArgumentNullException(nameof(wire));
            }

            // Uses the same exclusion set as ToWire, so the properties skipped here are exactly
            // the ones assigned explicitly below.
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                wire,
                container,
                ContainerExcludedProperties);

            container.ExemptList = CopyExemptList(wire.ExemptList);
            container.AddLinkedEmployees = CopyIntSequence(wire.AddLinkedEmployees);
            container.RemoveLinkedEmployees = CopyIntSequence(wire.RemoveLinkedEmployees);
            container.WagesPayrollCategory = FromWirePayrollCategoryBase(wire.WagesPayrollCategory);
            container.LimitPayrollCategory = FromWirePayrollCategoryBase(wire.LimitPayrollCategory);

            SetIfWritable(
                container,
                nameof(IExpensePayrollCategoryContainer.NewExemptionPayrollCategoryRef),
                wire.NewExemptionPayrollCategoryRef == null
                    ? null
                    : TypedWirePropertyCopier.CreateWire(wire.NewExemptionPayrollCategoryRef));
            SetIfWritable(
                container,
                nameof(IExpensePayrollCategoryContainer.SelectedEmployees),
                CopyIntSequence(wire.SelectedEmployees));
            SetIfWritable(
                container,
                nameof(IExpensePayrollCategoryContainer.ExpensePayrollCategoryRules),
                TypedWireBusinessRuleDescriptorAdapter.FromWire(wire.ExpensePayrollCategoryRules));

            // The payroll category is set last. A null on the wire clears the container's existing
            // category rather than leaving the old value in place, which matters when ApplyWire
            // updates an already filled container.
            if (wire.PayrollCategory == null)
            {
                container.PayrollCategory = null;
                return;
            }

            container.PayrollCategory = ExpensePayrollCategoryClientAdapter.FromWire(wire.PayrollCategory);
        }

        /// <summary>
        /// Creates the wire copy of a payroll category, switching on its runtime interface so
        /// that wages, wages-group, deduction and superannuation deduction leaves keep their
        /// own wire type instead of the generic payroll category base.
        /// </summary>
        private static IPayrollCategoryBase ToWirePayrollCategoryBase(IPayrollCategoryBase category)
        {
            // Null maps to null. The checks run in a fixed order and the first interface that
            // matches wins, so an object that implements both the wages and deduction interfaces
            // is converted as wages. Anything matching none of the five falls through to the
            // generic base copy.
            if (category == null)
            {
                return null;
            }

            IWagesPayrollCategory wages = category as IWagesPayrollCategory;
            if (wages != null)
            {
                // WageType and ExemptPayrollCategories are left out of the wages wire copy, and
                // nothing below sets them.
                return TypedWirePropertyCopier.CreateWire(wages, WagesLeafExcluded);
            }

            IWagesGroupPayrollCategory wagesGroup = category as IWagesGroupPayrollCategory;
            if (wagesGroup != null)
            {
                return TypedWirePropertyCopier.CreateWire(wagesGroup);
            }

            IDeductionPayrollCategory deduction = category as IDeductionPayrollCategory;
            if (deduction != null)
            {
                return DeductionPayrollCategoryClientAdapter.ToWire(deduction);
            }

            ISuperannuationDeductionBeforeTaxPayrollCategory beforeTax = category as
                ISuperannuationDeductionBeforeTaxPayrollCategory;
            if (beforeTax != null)
            {
                return ToWireSuperannuationDeductionLeaf(beforeTax);
            }

            ISuperannuationDeductionAfterTaxPayrollCategory afterTax = category as
                ISuperannuationDeductionAfterTaxPayrollCategory;
            if (afterTax != null)
            {
                return ToWireSuperannuationDeductionLeaf(afterTax);
            }

            // Fallback for categories that match none of the interfaces above: a plain wire copy
            // of the base interface.
            return TypedWirePropertyCopier.CreateWire(category);
        }

        /// <summary>
        /// Creates the local copy of a payroll category from a reply, switching on its runtime
        /// interface as ToWirePayrollCategoryBase does; each leaf goes back through its own
        /// adapter, so wage type and exempt categories are kept.
        /// </summary>
        private static IPayrollCategoryBase FromWirePayrollCategoryBase(IPayrollCategoryBase category)
        {
            // Mirrors the order used in ToWirePayrollCategoryBase, so a category takes the same
            // branch in both directions. Wages come back through the superannuation container
            // adapter's FromWireWages rather than a plain local copy.
            if (category == null)
            {
                return null;
            }

            IWagesPayrollCategory wages = category as IWagesPayrollCategory;
            if (wages != null)
            {
                return SuperannuationPayrollCategoryContainerContractAdapter.FromWireWages(wages);
            }

            IWagesGroupPayrollCategory wagesGroup = category as IWagesGroupPayrollCategory;
            if (wagesGroup != null)
            {
                return TypedWirePropertyCopier.CreateLocal(wagesGroup);
            }

            IDeductionPayrollCategory deduction = category as IDeductionPayrollCategory;
            if (deduction != null)
            {
                return DeductionPayrollCategoryClientAdapter.FromWire(deduction);
            }

            ISuperannuationDeductionBeforeTaxPayrollCategory beforeTax = category as
                ISuperannuationDeductionBeforeTaxPayrollCategory;
            if (beforeTax != null)
            {
                return SuperannuationPayrollCategoryClientAdapter.FromWire(beforeTax);
            }

            ISuperannuationDeductionAfterTaxPayrollCategory afterTax = category as
                ISuperannuationDeductionAfterTaxPayrollCategory;
            if (afterTax != null)
            {
                return SuperannuationPayrollCategoryClientAdapter.FromWire(afterTax);
            }

            return TypedWirePropertyCopier.CreateLocal(category);
        }

        /// <summary>
        /// Create a wire <typeparamref name="T"/> instance for a superannuation deduction leaf
        /// category, replacing the nested calculation basis and limit refs with their own
        /// wire copies.
        /// </summary>
        /// <typeparam name="T">The superannuation deduction category interface.</typeparam>
        private static T ToWireSuperannuationDeductionLeaf<T>(T category) where T : class,
            ISuperannuationPayrollCategory
        {
            // The copy skips the calculation basis ref, the limit ref and exempt categories. The
            // two refs are then rebuilt as their own wire copies, and a null ref stays null.
            // Exempt categories are not set at all.
            T wire = TypedWirePropertyCopier.CreateWire(category, SuperannuationLeafExcluded);
            wire.CalculationBasisPayrollCategory = category.CalculationBasisPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire(category.CalculationBasisPayrollCategory);
            wire.LimitPayrollCategory = category.LimitPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire(category.LimitPayrollCategory);

            return wire;
        }

        private static IEnumerable<System.Tuple<int, int>> CopyExemptList(
            IEnumerable<System.Tuple<int, int>> exemptList)
        {
            // A null list stays null, so "not supplied" stays distinct from an empty list.
            if (exemptList == null)
            {
                return null;
            }

            // Null pairs are dropped and each remaining pair is recreated. For example, [(1,2),
            // null, (3,4)] becomes a two-element array holding new tuples (1,2) and (3,4).
            return exemptList
                .Where(pair => pair != null)
                .Select(pair => System.Tuple.Create(pair.Item1, pair.Item2))
                .ToArray();
        }

        private static IEnumerable<int> CopyIntSequence(IEnumerable<int> values)
        {
            // Null stays null; otherwise the sequence is read once into a new array, and an empty
            // input gives an empty array.
            return values == null ? null : values.ToArray();
        }

        private static void SetIfWritable(object target, string propertyName, object value)
        {
            TypedWireReadonlyLeafSetter.Set(target, propertyName, value);
        }

        /// <summary>
        /// Matching is ordinal, so each excluded name must match the property name's exact case to
        /// be skipped by the bulk copy.
        /// </summary>
        private static readonly HashSet<string> ContainerExcludedProperties =
            new HashSet<string>(StringComparer.Ordinal)
            {
                nameof(IExpensePayrollCategoryContainer.PayrollCategory),
                nameof(IExpensePayrollCategoryContainer.NewExemptionPayrollCategoryRef),
                nameof(IExpensePayrollCategoryContainer.SelectedEmployees),
                nameof(IExpensePayrollCategoryContainer.ExpensePayrollCategoryRules),
                nameof(IExpensePayrollCategoryContainer.WagesPayrollCategory),
                nameof(IExpensePayrollCategoryContainer.LimitPayrollCategory)
            };

        /// <summary>
        /// Wages properties that ToWirePayrollCategoryBase leaves out of the wages wire copy.
        /// </summary>
        private static readonly HashSet<string> WagesLeafExcluded =
            new HashSet<string>(StringComparer.Ordinal)
            {
                nameof(IWagesPayrollCategory.WageType),
                nameof(IWagesPayrollCategory.ExemptPayrollCategories)
            };

        /// <summary>
        /// Properties excluded when copying a
        /// <see cref="ISuperannuationPayrollCategory"/> leaf into its wire counterpart.
        /// The calculation basis and limit refs are set separately; exempt payroll
        /// categories are not copied.
        /// </summary>
        private static readonly HashSet<string> SuperannuationLeafExcluded =
            new HashSet<string>(StringComparer.Ordinal)
            {
                nameof(ISuperannuationPayrollCategory.CalculationBasisPayrollCategory),
                nameof(ISuperannuationPayrollCategory.LimitPayrollCategory),
                nameof(ISuperannuationPayrollCategory.ExemptPayrollCategories)
            };
    }
}
