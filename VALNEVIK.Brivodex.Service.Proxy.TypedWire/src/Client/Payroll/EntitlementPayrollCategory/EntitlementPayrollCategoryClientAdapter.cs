/*
 * Converts entitlement payroll categories to and from the form sent over the service channel by
 * building a new object instead of changing the given one. ToWire copies the plain properties with
 * a shared copier, leaving out the UID and three nested members. It then rebuilds those nested
 * members itself so they are copies too. FromWire runs ToWire on the received object, then
 * restores the UID and processes the exemption list.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

    public static class EntitlementPayrollCategoryClientAdapter
    {
        /// <summary>
        /// These are the members the generic copier skips: UID is left out of what is sent, and the
        /// other three get separate handling below. Names are compared ordinally.
        /// </summary>
        private static readonly HashSet<string> Excluded = new HashSet<string>(
            new[] { nameof(IEntitlementPayrollCategory.UID), nameof(IEntitlementPayrollCategory.CalculationBasisPayrollCategory),
                    nameof(IEntitlementPayrollCategory.LinkedWagesCategoryIds), nameof(IEntitlementPayrollCategory.ExemptPayrollCategories) }, StringComparer.Ordinal);

        /// <summary>
        /// Creates an independent wire-safe copy. The caller's category is never mutated.
        /// </summary>
        public static IEntitlementPayrollCategory ToWire(IEntitlementPayrollCategory category)
        {
            if (category == null) throw new ArgumentNullException(nameof(category));

            var wire = TypedWire.Client.Shared.TypedWirePropertyCopier.CreateWire(category, Excluded);
            wire.CalculationBasisPayrollCategory = category.CalculationBasisPayrollCategory == null
                ? null
                : TypedWire.Client.Shared.TypedWirePropertyCopier.CreateWire(category.CalculationBasisPayrollCategory, null);

            // The list is filled only when the copier's new object already has one. It is cleared
            // first so no default entries remain, and a null source list leaves it empty.
            if (wire.LinkedWagesCategoryIds != null)
            {
                wire.LinkedWagesCategoryIds.Clear();
                foreach (var id in category.LinkedWagesCategoryIds ?? Enumerable.Empty<int>()) wire.LinkedWagesCategoryIds.Add(id);
            }

            if (wire.ExemptPayrollCategories != null)
            {
                wire.ExemptPayrollCategories.Clear();
                // Null exemptions are dropped, and each remaining one is unwrapped before copying,
                // so the copy is made from the underlying reference.
                foreach (var exemption in (category.ExemptPayrollCategories ?? Enumerable.Empty<IEntitlementExemptPayrollCategoryRef>()).Where(x => x != null))
                {
                    wire.ExemptPayrollCategories.Add(TypedWire.Client.Shared.TypedWirePropertyCopier.CreateWire(
                        TypedWireExemptPayrollCategoryRefEquality.Unwrap(exemption), null));
                }
            }

            return wire;
        }

        public static IEntitlementPayrollCategory FromWire(IEntitlementPayrollCategory wire)
        {
            // Null in gives null out, so callers can pass a missing service reply straight
            // through.
            if (wire == null) return null;

            var category = ToWire(wire);
            // ToWire leaves UID out of what is sent; the copy coming back keeps the wire's UID.
            TypedWireReadonlyLeafSetter.Set(category, nameof(IEntitlementPayrollCategory.UID), wire.UID);
            TypedWireExemptPayrollCategoryRefEquality.ReplaceWithValueEquality(category.ExemptPayrollCategories);
            return category;
        }
    }
}
