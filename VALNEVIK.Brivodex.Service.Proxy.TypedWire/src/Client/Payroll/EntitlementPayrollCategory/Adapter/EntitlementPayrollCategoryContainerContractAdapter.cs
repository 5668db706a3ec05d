/*
 * Converts entitlement payroll category containers between the local form and the wire form used
 * by the typed-wire contract, in both directions. ToWire builds an ordered dynamic instance of the
 * interface and bulk-copies writable interface properties, skipping the names in Excluded. It then
 * converts each skipped or collection-valued member on its own: the category through the
 * entitlement client adapter, sequences into arrays, nested leaves into wire copies and rules
 * through the rule descriptor adapter. ApplyWire runs the same steps from wire to target. Members
 * listed in Excluded, apart from PayrollCategory, are assigned by name through
 * TypedWireReadonlyLeafSetter rather than through interface setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory.Adapter
{
    public static class EntitlementPayrollCategoryContainerContractAdapter
    {
        /// <summary>
        /// Every name here is skipped by the bulk copy and then assigned separately after it, in
        /// both ToWire and ApplyWire.
        /// </summary>
        private static readonly HashSet<string> Excluded = new HashSet<string>(StringComparer.Ordinal)
        {
            "PayrollCategory",
            "NewExemptionPayrollCategoryRef",
            "SelectedEmployees",
            "EntitlementPayrollCategoryRules",
            "WagesPayrollCategory",
            "HourlyGroupPayrollCategory",
        };

        /// <summary>
        /// Wages properties left out when ToWireWages builds the wire copy of the wages leaf.
        /// </summary>
        private static readonly HashSet<string> WagesLeafExcluded = new HashSet<string>(StringComparer.Ordinal)
        {
            "WageType",
            "ExemptPayrollCategories",
        };

        public static IEntitlementPayrollCategoryContainer ToWire(
            IEntitlementPayrollCategoryContainer source)
        {
            // Only the container itself must be non-null; each nested member that is null maps to
            // null.
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            // The wire object is a dynamic instance of the same interface, so source and wire can
            // share the interface-based copier.
            var wire = ARLiveDynamicType<IEntitlementPayrollCategoryContainer>.NewOrderedInstance();
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(source, wire, Excluded);
            wire.PayrollCategory = source.PayrollCategory == null
                ? null
                : EntitlementPayrollCategoryClientAdapter.ToWire(source.PayrollCategory);
            // Null pairs are dropped and each remaining pair is rebuilt as a new Tuple; for
            // example, three entries with one null give a two-element array.
            wire.ExemptList = source.ExemptList == null
                ? null
                : source.ExemptList.Where(x => x != null).Select(x => Tuple.Create(x.Item1, x.Item2)).ToArray();
            // Both employee lists are materialised into arrays, so the wire holds a snapshot that
            // later changes to the source sequences do not affect.
            wire.AddLinkedEmployees = source.AddLinkedEmployees == null
                ? null
                : source.AddLinkedEmployees.ToArray();
            wire.RemoveLinkedEmployees = source.RemoveLinkedEmployees == null
                ? null
                : source.RemoveLinkedEmployees.ToArray();
            // The exemption reference is turned into a wire copy by the generic copier; a null
            // reference stays null.
            SetIfWritable(
                wire,
                "NewExemptionPayrollCategoryRef",
                source.NewExemptionPayrollCategoryRef == null
                    ? null
                    : TypedWirePropertyCopier.CreateWire(source.NewExemptionPayrollCategoryRef));
            SetIfWritable(
                wire,
                "SelectedEmployees",
                source.SelectedEmployees == null
                    ? null
                    : source.SelectedEmployees.ToArray());
            // The wages leaf goes out without WageType and ExemptPayrollCategories, as described
            // at WagesLeafExcluded.
            SetIfWritable(
                wire,
                "WagesPayrollCategory",
                ToWireWages(source.WagesPayrollCategory));
            SetIfWritable(
                wire,
                "HourlyGroupPayrollCategory",
                ToWireHourlyGroup(source.HourlyGroupPayrollCategory));
            SetIfWritable(
                wire,
                "EntitlementPayrollCategoryRules",
                TypedWireBusinessRuleDescriptorAdapter.ToWire(source.EntitlementPayrollCategoryRules));
            return wire;
        }

        public static IEntitlementPayrollCategoryContainer ApplyWire(
            IEntitlementPayrollCategoryContainer wire)
        {
            // Fills a new concrete EntitlementPayrollCategoryContainer, so the caller gets a local
            // object rather than the wire instance.
            var container = new EntitlementPayrollCategoryContainer();
            ApplyWire(container, wire);
            return container;
        }

        public static void ApplyWire(
            IEntitlementPayrollCategoryContainer target,
            IEntitlementPayrollCategoryContainer wire)
        {
            // Both arguments are required; when both are null, the exception names target.
            if (target == null || wire == null)
            {
                throw new ArgumentNullException(target == null ? nameof(target) : nameof(wire));
            }

            // Uses the same exclusion set as ToWire, so the members converted below are not first
            // bulk-copied from the wire.
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(wire, target, Excluded);
            target.ExemptList = wire.ExemptList == null
                ? null
                : wire.ExemptList.Where(x => x != null).Select(x => Tuple.Create(x.Item1, x.Item2)).ToArray();
            target.AddLinkedEmployees = wire.AddLinkedEmployees == null
                ? null
                : wire.AddLinkedEmployees.ToArray();
            target.RemoveLinkedEmployees = wire.RemoveLinkedEmployees == null
                ? null
                : wire.RemoveLinkedEmployees.ToArray();
            // The category and the wages leaf are converted back to local copies (the wages leaf
            // keeps its wage type and exempt categories); other nested leaves are wire copies.
            target.PayrollCategory = wire.PayrollCategory == null
                ? null
                : EntitlementPayrollCategoryClientAdapter.FromWire(wire.PayrollCategory);
            SetIfWritable(
                target,
                "NewExemptionPayrollCategoryRef",
                wire.NewExemptionPayrollCategoryRef == null
                    ? null
                    : TypedWirePropertyCopier.CreateWire(wire.NewExemptionPayrollCategoryRef));
            SetIfWritable(
                target,
                "SelectedEmployees",
                wire.SelectedEmployees == null
                    ? null
                    : wire.SelectedEmployees.ToArray());
            // Wages conversion back is delegated to the superannuation container adapter's
            // FromWireWages, so both adapters share one wages mapping.
            SetIfWritable(
                target,
                "WagesPayrollCategory",
                SuperannuationPayrollCategoryContainerContractAdapter.FromWireWages(wire.WagesPayrollCategory));
            SetIfWritable(
                target,
                "HourlyGroupPayrollCategory",
                ToWireHourlyGroup(wire.HourlyGroupPayrollCategory));
            SetIfWritable(
                target,
                "EntitlementPayrollCategoryRules",
                TypedWireBusinessRuleDescriptorAdapter.FromWire(wire.EntitlementPayrollCategoryRules));
        }

        /// <summary>
        /// Null stays null; otherwise returns a wire copy without the WagesLeafExcluded properties.
        /// </summary>
        private static IWagesPayrollCategory ToWireWages(IWagesPayrollCategory value) =>
            value == null
                ? null
                : TypedWirePropertyCopier.CreateWire(value, WagesLeafExcluded);

        private static IHourlyGroupPayrollCategory ToWireHourlyGroup(IHourlyGroupPayrollCategory value) =>
            value == null
                ? null
                : TypedWirePropertyCopier.CreateWire(value);

        /// <summary>
        /// Gives every by-name assignment above a single entry point.
        /// </summary>
        private static void SetIfWritable(object target, string propertyName, object value) =>
            TypedWireReadonlyLeafSetter.Set(target, propertyName, value);
    }
}
