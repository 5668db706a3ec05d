/*
 * Turns deduction payroll category objects into wire copies for sending, and back into local
 * objects on return. ToWire builds the top-level wire without the UID and the three category
 * references, then copies each reference itself. The calculation-basis and limit refs each become
 * their own wire or stay null, and the exempt list is rebuilt one entry at a time. FromWire reuses
 * ToWire for the copy, then restores the UID and swaps the exempt list for one with value
 * equality, so both directions share one copy path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// Maps deduction payroll category resource objects to and from wires.
    /// </summary>
    public static class DeductionPayrollCategoryClientAdapter
    {
        /// <summary>
        /// Property names handed to the copier as exclusions for the top-level copy. The three
        /// references are copied by hand below, and the UID is put back only in FromWire.
        /// </summary>
        private static readonly HashSet<string> ExcludedOnToWire = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IDeductionPayrollCategory.UID),
            nameof(IDeductionPayrollCategory.CalculationBasisPayrollCategory),
            nameof(IDeductionPayrollCategory.LimitPayrollCategory),
            nameof(IDeductionPayrollCategory.ExemptTaxpayrollCategories)
        };

        /// <summary>
        /// Copies a proxy resource instance into a serializable wire.
        /// </summary>
        public static IDeductionPayrollCategory ToWire(IDeductionPayrollCategory category)
        {
            if (category == null)
            {
                throw new ArgumentNullException(nameof(category));
            }

            IDeductionPayrollCategory wire = TypedWirePropertyCopier.CreateWire<IDeductionPayrollCategory>(category, ExcludedOnToWire);

            wire.CalculationBasisPayrollCategory = category.CalculationBasisPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire<IDeductionCalculationBasisPayrollCategoryRef>(category.CalculationBasisPayrollCategory, null);

            wire.LimitPayrollCategory = category.LimitPayrollCategory == null
                ? null
                : TypedWirePropertyCopier.CreateWire<IDeductionLimitPayrollCategoryRef>(category.LimitPayrollCategory, null);

            // The exempt list is filled only when the new wire already has a collection; if that
            // collection is null, no entries are copied. Clearing first leaves exactly the
            // non-null source entries, so a source list of [A, null, B] yields two wires.
            if (wire.ExemptTaxpayrollCategories != null)
            {
                wire.ExemptTaxpayrollCategories.Clear();
                if (category.ExemptTaxpayrollCategories != null)
                {
                    foreach (IDeductionExemptPayrollCategoryRef exempt in category.ExemptTaxpayrollCategories.Where(x => x != null))
                    {
                        wire.ExemptTaxpayrollCategories.Add(TypedWirePropertyCopier.CreateWire<IDeductionExemptPayrollCategoryRef>(TypedWireExemptPayrollCategoryRefEquality.Unwrap(exempt), null));
                    }
                }
            }

            return wire;
        }

        /// <summary>
        /// Unlike ToWire, a null input returns null rather than throwing.
        /// </summary>
        public static IDeductionPayrollCategory FromWire(IDeductionPayrollCategory wire)
        {
            if (wire == null)
            {
                return null;
            }

            IDeductionPayrollCategory returned = ToWire(wire);
            // ToWire leaves UID out of what is sent; the copy coming back keeps the wire's UID.
            TypedWireReadonlyLeafSetter.Set(returned, nameof(IDeductionPayrollCategory.UID), wire.UID);
            TypedWireExemptPayrollCategoryRefEquality.ReplaceWithValueEquality(returned.ExemptTaxpayrollCategories);
            return returned;
        }
    }
}
