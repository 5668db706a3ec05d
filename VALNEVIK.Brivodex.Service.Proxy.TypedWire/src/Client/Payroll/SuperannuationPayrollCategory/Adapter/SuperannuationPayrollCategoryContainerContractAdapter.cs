/*
 * Converts a superannuation payroll category container between its local form and the wire form
 * used by the typed-wire service, in both directions. ToWire builds a new ordered instance and
 * fills it. ApplyWire either builds a new instance or fills a target the caller supplies. Both
 * directions copy the three employee id collections first, then convert each category property
 * through a helper that returns null for null input. Superannuation categories go through
 * SuperannuationPayrollCategoryClientAdapter, while wages and wages-group categories go through
 * TypedWirePropertyCopier, and the wages exempt list is copied one item at a time.
 */
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.ARLive.Dynamic;
using System;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory.Adapter
{
    public static class SuperannuationPayrollCategoryContainerContractAdapter
    {
        /// <summary>
        /// Throws on a null container; any category property that is null on the input stays null
        /// on the result. The CalculationBasis properties reuse the same wages and wages-group
        /// converters as the plain ones.
        /// </summary>
        public static ISuperannuationPayrollCategoryContainer ToWire(ISuperannuationPayrollCategoryContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");
            ISuperannuationPayrollCategoryContainer wire = ARLiveDynamicType<ISuperannuationPayrollCategoryContainer>.NewOrderedInstance();

            CopyEmployeeIds(wire, container);
            wire.SuperannuationPayrollCategory = ToWireCategory(container.SuperannuationPayrollCategory);
            wire.SuperannuationDeductionAfterTaxPayrollCategory = ToWireAfterTax(container.SuperannuationDeductionAfterTaxPayrollCategory);
            wire.SuperannuationDeductionBeforeTaxPayrollCategory = ToWireBeforeTax(container.SuperannuationDeductionBeforeTaxPayrollCategory);
            wire.WagesPayrollCategory = ToWireWages(container.WagesPayrollCategory);
            wire.WagesGroupPayrollCategory = ToWireWagesGroup(container.WagesGroupPayrollCategory);
            wire.CalculationBasisWagesPayrollCategory = ToWireWages(container.CalculationBasisWagesPayrollCategory);
            wire.CalculationBasisWagesGroupPayrollCategory = ToWireWagesGroup(container.CalculationBasisWagesGroupPayrollCategory);
            return wire;
        }

        /// <summary>
        /// Returns a fresh instance created with NewInstance, not the ordered instance that ToWire
        /// uses, and fills it through the two-argument overload.
        /// </summary>
        public static ISuperannuationPayrollCategoryContainer ApplyWire(ISuperannuationPayrollCategoryContainer wire)
        {
            if (wire == null) throw new ArgumentNullException("wire");
            ISuperannuationPayrollCategoryContainer container = ARLiveDynamicType<ISuperannuationPayrollCategoryContainer>.NewInstance();
            ApplyWire(container, wire);
            return container;
        }

        /// <summary>
        /// Overwrites every converted property on target, setting it to null where the wire value
        /// is null, so values already on target are not kept.
        /// </summary>
        public static void ApplyWire(ISuperannuationPayrollCategoryContainer target, ISuperannuationPayrollCategoryContainer wire)
        {
            if (target == null) throw new ArgumentNullException("target");
            if (wire == null) throw new ArgumentNullException("wire");

            CopyEmployeeIds(target, wire);
            target.SuperannuationPayrollCategory = FromWireCategory(wire.SuperannuationPayrollCategory);
            target.SuperannuationDeductionAfterTaxPayrollCategory = FromWireAfterTax(wire.SuperannuationDeductionAfterTaxPayrollCategory);
            target.SuperannuationDeductionBeforeTaxPayrollCategory = FromWireBeforeTax(wire.SuperannuationDeductionBeforeTaxPayrollCategory);
            target.WagesPayrollCategory = FromWireWages(wire.WagesPayrollCategory);
            target.WagesGroupPayrollCategory = FromWireWagesGroup(wire.WagesGroupPayrollCategory);
            target.CalculationBasisWagesPayrollCategory = FromWireWages(wire.CalculationBasisWagesPayrollCategory);
            target.CalculationBasisWagesGroupPayrollCategory = FromWireWagesGroup(wire.CalculationBasisWagesGroupPayrollCategory);
        }

        /// <summary>
        /// Each non-null collection is copied with ToArray, so the target holds its own array and
        /// later changes to the source collection do not appear in it. SelectedLinkedEmployees is
        /// wrapped in a ReadOnlyCollection, while the add and remove lists stay plain arrays. A
        /// null source collection sets the target to null.
        /// </summary>
        private static void CopyEmployeeIds(ISuperannuationPayrollCategoryContainer target, ISuperannuationPayrollCategoryContainer source)
        {
            target.SelectedLinkedEmployees = source.SelectedLinkedEmployees == null ? null : new System.Collections.ObjectModel.ReadOnlyCollection<Int32>(System.Linq.Enumerable.ToArray(source.SelectedLinkedEmployees));
            target.AddLinkedEmployees = source.AddLinkedEmployees == null ? null : System.Linq.Enumerable.ToArray(source.AddLinkedEmployees);
            target.RemoveLinkedEmployees = source.RemoveLinkedEmployees == null ? null : System.Linq.Enumerable.ToArray(source.RemoveLinkedEmployees);
        }

        /// <summary>
        /// The casts decide which adapter overload runs, because overloads are chosen from the
        /// static type. The checks run in the order expense, after-tax, before-tax, so an object
        /// that implements both the expense and after-tax interfaces goes to the expense overload.
        /// Any other implementation falls through to the base overload.
        /// </summary>
        private static ISuperannuationPayrollCategory ToWireCategory(ISuperannuationPayrollCategory category)
        {
            if (category == null) return null;
            var expense = category as ISuperannuationExpensePayrollCategory;
            if (expense != null) return SuperannuationPayrollCategoryClientAdapter.ToWire(expense);
            var after = category as ISuperannuationDeductionAfterTaxPayrollCategory;
            if (after != null) return SuperannuationPayrollCategoryClientAdapter.ToWire(after);
            var before = category as ISuperannuationDeductionBeforeTaxPayrollCategory;
            if (before != null) return SuperannuationPayrollCategoryClientAdapter.ToWire(before);
            return SuperannuationPayrollCategoryClientAdapter.ToWire(category);
        }

        /// <summary>
        /// Uses the same check order as ToWireCategory, so each subtype goes through the FromWire
        /// overload that matches the ToWire overload chosen for it.
        /// </summary>
        private static ISuperannuationPayrollCategory FromWireCategory(ISuperannuationPayrollCategory category)
        {
            if (category == null) return null;
            var expense = category as ISuperannuationExpensePayrollCategory;
            if (expense != null) return SuperannuationPayrollCategoryClientAdapter.FromWire(expense);
            var after = category as ISuperannuationDeductionAfterTaxPayrollCategory;
            if (after != null) return SuperannuationPayrollCategoryClientAdapter.FromWire(after);
            var before = category as ISuperannuationDeductionBeforeTaxPayrollCategory;
            if (before != null) return SuperannuationPayrollCategoryClientAdapter.FromWire(before);
            return SuperannuationPayrollCategoryClientAdapter.FromWire(category);
        }

        /// <summary>
        /// Null stays null; otherwise the typed adapter overload does the conversion. The three
        /// sibling helpers below follow the same pattern.
        /// </summary>
        private static ISuperannuationDeductionAfterTaxPayrollCategory ToWireAfterTax(ISuperannuationDeductionAfterTaxPayrollCategory category)
        {
            return category == null ? null : SuperannuationPayrollCategoryClientAdapter.ToWire(category);
        }

        private static ISuperannuationDeductionBeforeTaxPayrollCategory ToWireBeforeTax(ISuperannuationDeductionBeforeTaxPayrollCategory category)
        {
            return category == null ? null : SuperannuationPayrollCategoryClientAdapter.ToWire(category);
        }

        private static ISuperannuationDeductionAfterTaxPayrollCategory FromWireAfterTax(ISuperannuationDeductionAfterTaxPayrollCategory category)
        {
            return category == null ? null : SuperannuationPayrollCategoryClientAdapter.FromWire(category);
        }

        private static ISuperannuationDeductionBeforeTaxPayrollCategory FromWireBeforeTax(ISuperannuationDeductionBeforeTaxPayrollCategory category)
        {
            return category == null ? null : SuperannuationPayrollCategoryClientAdapter.FromWire(category);
        }

        /// <summary>
        /// Passing WagesExcluded keeps ExemptPayrollCategories out of the general property copy.
        /// The list is then rebuilt with a wire copy of each reference.
        /// </summary>
        private static IWagesPayrollCategory ToWireWages(IWagesPayrollCategory category)
        {
            if (category == null) return null;

            IWagesPayrollCategory wire = TypedWirePropertyCopier.CreateWire<IWagesPayrollCategory>(
                category,
                WagesExcluded
            );

            CopyWagesExempts(
                wire,
                category.ExemptPayrollCategories,
                item => TypedWirePropertyCopier.CreateWire<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef>(
                    item,
                    null
                )
            );
            return wire;
        }

        /// <summary>
        /// Reverses ToWireWages, using CreateLocal for both the category and each exempt reference.
        /// It is internal rather than private.
        /// </summary>
        internal static IWagesPayrollCategory FromWireWages(IWagesPayrollCategory category)
        {
            if (category == null) return null;

            IWagesPayrollCategory local = TypedWirePropertyCopier.CreateLocal<IWagesPayrollCategory>(category, WagesExcluded);

            CopyWagesExempts(
                local,
                category.ExemptPayrollCategories,
                item => TypedWirePropertyCopier.CreateLocal<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef>(item, null)
            );
            return local;
        }

        /// <summary>
        /// Does nothing when the target has no list, so in that case the source items are dropped.
        /// Otherwise the target list is cleared first, so anything it already held is replaced
        /// rather than added to. Null source items are skipped: a source of [a, null, b] leaves two
        /// copied entries.
        /// </summary>
        private static void CopyWagesExempts(IWagesPayrollCategory target, System.Collections.Generic.IEnumerable<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef> source, Func<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef, VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef> copy)
        {
            if (target == null || target.ExemptPayrollCategories == null) return;
            target.ExemptPayrollCategories.Clear();
            if (source == null) return;

            foreach (var item in source)
            {
                if (item == null) continue;
                target.ExemptPayrollCategories.Add(copy(item));
            }
        }

        /// <summary>
        /// Wages groups have no excluded properties, so null is passed as the exclusion set.
        /// </summary>
        private static IWagesGroupPayrollCategory ToWireWagesGroup(IWagesGroupPayrollCategory category)
        {
            return category == null ? null : TypedWirePropertyCopier.CreateWire<IWagesGroupPayrollCategory>(category, null);
        }

        private static IWagesGroupPayrollCategory FromWireWagesGroup(IWagesGroupPayrollCategory category)
        {
            return category == null ? null : TypedWirePropertyCopier.CreateLocal<IWagesGroupPayrollCategory>(category, null);
        }

        /// <summary>
        /// Shared by both directions. It compares ordinally, so the name must match the property
        /// name exactly, including case.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> WagesExcluded = new System.Collections.Generic.HashSet<string>(StringComparer.Ordinal) {
            "ExemptPayrollCategories"
        };
    }
}
