/*
 * Converts superannuation payroll categories between local and wire objects. Both directions
 * flat-copy every property except the names in NestedPropertyNames. The calculation-basis and
 * limit references and each exempt reference are then copied one by one. FromWire also restores
 * UID through a read-only setter and applies value equality to the exempt list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory
{
    public static class SuperannuationPayrollCategoryClientAdapter
    {
        /// <summary>
        /// These names are skipped by the flat copy; the nested ones are rebuilt by hand below, and
        /// UID is not sent (FromWire keeps the wire's).
        /// </summary>
        private static readonly HashSet<string> NestedPropertyNames = new HashSet<string>(StringComparer.Ordinal)
        {
            "UID",
            "CalculationBasisPayrollCategory",
            "LimitPayrollCategory",
            "ExemptPayrollCategories",
        };

        /// <summary>
        /// Null input throws. Nested references are copied with no exclusions (null set), and null
        /// references stay null. UID is not sent.
        /// </summary>
        public static T ToWire<T>(T category)
            where T : class, ISuperannuationPayrollCategory
        {
            if (category == null)
            {
                throw new ArgumentNullException("category");
            }

            T target = TypedWirePropertyCopier.CreateWire<T>(category, NestedPropertyNames);
            target.CalculationBasisPayrollCategory = category.CalculationBasisPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire<ISuperannuationCalculationBasisPayrollCategoryRef>(category.CalculationBasisPayrollCategory, null);
            target.LimitPayrollCategory = category.LimitPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire<ISuperannuationLimitPayrollCategoryRef>(category.LimitPayrollCategory, null);
            CopyExempts(target, category.ExemptPayrollCategories, item => TypedWirePropertyCopier.CreateWire<ISuperannuationExemptPayrollCategoryRef>(item, null));
            return target;
        }

        /// <summary>
        /// Null input yields null rather than an exception.
        /// </summary>
        public static T FromWire<T>(T wire)
            where T : class, ISuperannuationPayrollCategory
        {
            if (wire == null)
            {
                return null;
            }

            T local = TypedWirePropertyCopier.CreateLocal<T>(wire, NestedPropertyNames);
            // UID was excluded from the flat copy, so it is set here from the wire object through
            // the read-only leaf setter.
            TypedWireReadonlyLeafSetter.Set(local, nameof(ISuperannuationPayrollCategory.UID), wire.UID);
            local.CalculationBasisPayrollCategory = wire.CalculationBasisPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateLocal<ISuperannuationCalculationBasisPayrollCategoryRef>(wire.CalculationBasisPayrollCategory, null);
            local.LimitPayrollCategory = wire.LimitPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateLocal<ISuperannuationLimitPayrollCategoryRef>(wire.LimitPayrollCategory, null);
            CopyExempts(local, wire.ExemptPayrollCategories, item => TypedWirePropertyCopier.CreateLocal<ISuperannuationExemptPayrollCategoryRef>(item, null));
            // Runs after the list is filled, so the replacement covers every copied exempt
            // reference.
            TypedWireExemptPayrollCategoryRefEquality.ReplaceWithValueEquality(local.ExemptPayrollCategories);
            return local;
        }

        public static TRef ToLocal<TRef>(TRef wire)
            where TRef : class
        {
            return wire == null ? null : TypedWirePropertyCopier.CreateLocal(wire, null);
        }

        /// <summary>
        /// Does nothing if the target or its list is null, so no list is created here. Otherwise
        /// the list is cleared first, so the target ends up holding only the source's items. A null
        /// source leaves it empty, null items are skipped, and each item is unwrapped before it is
        /// copied.
        /// </summary>
        private static void CopyExempts(
            ISuperannuationPayrollCategory target,
            IEnumerable<ISuperannuationExemptPayrollCategoryRef> source,
            Func<ISuperannuationExemptPayrollCategoryRef, ISuperannuationExemptPayrollCategoryRef> copy)
        {
            if (target == null || target.ExemptPayrollCategories == null)
            {
                return;
            }

            target.ExemptPayrollCategories.Clear();
            if (source == null)
            {
                return;
            }

            foreach (ISuperannuationExemptPayrollCategoryRef item in source.Where(item => item != null))
            {
                target.ExemptPayrollCategories.Add(copy(TypedWireExemptPayrollCategoryRefEquality.Unwrap(item)));
            }
        }
    }
}
