/*
 * Converts a deduction payroll category container between the local object and a wire copy, in
 * both directions. ToWire builds an ordered dynamic instance, bulk-copies the members not listed
 * in ExcludedProperties, then sets each listed member by hand with its own conversion. ApplyWire
 * does the same in reverse onto a new or given container. Nested categories, references and
 * summaries are copied through TypedWirePropertyCopier, while the deduction category itself goes
 * through DeductionPayrollCategoryClientAdapter. Null lists become empty lists and null list
 * entries are dropped, so the lists set here are never null on either side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory.Adapter;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory.Adapter
{
    public static class DeductionPayrollCategoryContainerContractAdapter
    {
        /// <summary>
        /// Names of the members that both directions assign explicitly after the bulk copy. Keeping
        /// them out of the copy leaves their conversion to the dedicated code below. Ordinal
        /// comparison means a name must match exactly, including case.
        /// </summary>
        private static readonly HashSet<string> ExcludedProperties = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IDeductionPayrollCategoryContainer.DeductionPayrollCategory),
            nameof(IDeductionPayrollCategoryContainer.WagesPayrollCategory),
            nameof(IDeductionPayrollCategoryContainer.WagesGroupPayrollCategory),
            nameof(IDeductionPayrollCategoryContainer.LimitPayrollCategory),
            nameof(IDeductionPayrollCategoryContainer.LimitGroupPayrollCategory),
            nameof(IDeductionPayrollCategoryContainer.NewDeductionExemptPayrollCategoryRef),
            nameof(IDeductionPayrollCategoryContainer.AllAllowableExemptions)
        };

        /// <summary>
        /// Wage type and exempt categories are left off wages categories sent to the service, so
        /// those two stay unset on the wire copy.
        /// </summary>
        private static readonly HashSet<string> WagesLeafExcluded = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IWagesPayrollCategory.WageType),
            nameof(IWagesPayrollCategory.ExemptPayrollCategories)
        };

        /// <summary>
        /// A null container throws. The list members set here on the returned copy are new lists
        /// rather than the caller's.
        /// </summary>
        public static IDeductionPayrollCategoryContainer ToWire(IDeductionPayrollCategoryContainer container)
        {
            if (container == null)
                throw new ArgumentNullException(nameof(container));
            var wire = ARLiveDynamicType<IDeductionPayrollCategoryContainer>.NewOrderedInstance();
            // Runs before the explicit assignments, so the linked-employee lists, which are not in
            // the excluded set, are overwritten by the copies made below.
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(container, wire, ExcludedProperties);
            wire.DeductionPayrollCategory = container.DeductionPayrollCategory == null
                ? null
                : DeductionPayrollCategoryClientAdapter.ToWire(container.DeductionPayrollCategory);
            // Wages and limit categories both use the wages overload of Copy, which leaves
            // WageType and ExemptPayrollCategories unset on the wire copy.
            wire.WagesPayrollCategory = Copy(container.WagesPayrollCategory);
            wire.WagesGroupPayrollCategory = Copy(container.WagesGroupPayrollCategory);
            wire.LimitPayrollCategory = Copy(container.LimitPayrollCategory);
            wire.LimitGroupPayrollCategory = Copy(container.LimitGroupPayrollCategory);
            wire.NewDeductionExemptPayrollCategoryRef = container.NewDeductionExemptPayrollCategoryRef == null
                ? null
                : TypedWirePropertyCopier.CreateWire(container.NewDeductionExemptPayrollCategoryRef);
            // A null list becomes empty and null entries are dropped, so [a, null, b] gives two
            // wire summaries.
            wire.AllAllowableExemptions = (container.AllAllowableExemptions ?? new List<IDeductionExemptPayrollCategorySummary>())
                .Where(item => item != null)
                .Select(item => TypedWirePropertyCopier.CreateWire(item))
                .ToList();
            // Null becomes an empty list; otherwise ToList makes a separate list, so later changes
            // to the wire lists don't reach the container.
            wire.AddLinkedEmployees = (container.AddLinkedEmployees ?? new List<int>()).ToList();
            wire.RemoveLinkedEmployees = (container.RemoveLinkedEmployees ?? new List<int>()).ToList();
            return wire;
        }

        public static IDeductionPayrollCategoryContainer ApplyWire(IDeductionPayrollCategoryContainer wire)
        {
            if (wire == null)
                throw new ArgumentNullException(nameof(wire));
            // Builds a concrete container and fills it through the two-argument overload.
            var target = new DeductionPayrollCategoryContainer();
            ApplyWire(target, wire);
            return target;
        }

        /// <summary>
        /// Both arguments must be non-null. The target is changed in place, and every excluded
        /// member is replaced rather than merged.
        /// </summary>
        public static void ApplyWire(IDeductionPayrollCategoryContainer target, IDeductionPayrollCategoryContainer wire)
        {
            if (target == null)
                throw new ArgumentNullException(nameof(target));
            if (wire == null)
                throw new ArgumentNullException(nameof(wire));
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(wire, target, ExcludedProperties);
            target.DeductionPayrollCategory = wire.DeductionPayrollCategory == null
                ? null
                : DeductionPayrollCategoryClientAdapter.FromWire(wire.DeductionPayrollCategory);
            // On the way back, wages and limit categories are rebuilt by the superannuation
            // container adapter's FromWireWages instead of by Copy, so the two directions don't
            // mirror each other for these members. Group categories still use Copy.
            target.WagesPayrollCategory = SuperannuationPayrollCategoryContainerContractAdapter.FromWireWages(wire.WagesPayrollCategory);
            target.WagesGroupPayrollCategory = Copy(wire.WagesGroupPayrollCategory);
            target.LimitPayrollCategory = SuperannuationPayrollCategoryContainerContractAdapter.FromWireWages(wire.LimitPayrollCategory);
            target.LimitGroupPayrollCategory = Copy(wire.LimitGroupPayrollCategory);
            target.NewDeductionExemptPayrollCategoryRef = wire.NewDeductionExemptPayrollCategoryRef == null
                ? null
                : TypedWirePropertyCopier.CreateWire(wire.NewDeductionExemptPayrollCategoryRef);
            target.AllAllowableExemptions = (wire.AllAllowableExemptions ?? new List<IDeductionExemptPayrollCategorySummary>())
                .Where(item => item != null)
                .Select(item => TypedWirePropertyCopier.CreateWire(item))
                .ToList();
            target.AddLinkedEmployees = (wire.AddLinkedEmployees ?? new List<int>()).ToList();
            target.RemoveLinkedEmployees = (wire.RemoveLinkedEmployees ?? new List<int>()).ToList();
        }

        /// <summary>
        /// Null stays null; otherwise returns a copy without the members in WagesLeafExcluded.
        /// </summary>
        private static IWagesPayrollCategory Copy(IWagesPayrollCategory value)
        {
            return value == null
                ? null
                : TypedWirePropertyCopier.CreateWire(value, WagesLeafExcluded);
        }

        /// <summary>
        /// Group categories are copied with no excluded members.
        /// </summary>
        private static IWagesGroupPayrollCategory Copy(IWagesGroupPayrollCategory value)
        {
            return value == null
                ? null
                : TypedWirePropertyCopier.CreateWire(value);
        }
    }
}
