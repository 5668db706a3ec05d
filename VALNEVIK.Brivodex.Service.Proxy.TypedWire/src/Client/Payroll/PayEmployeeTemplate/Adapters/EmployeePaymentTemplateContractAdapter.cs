/*
 * Converts an employee payment template and everything under it into fresh copies built by
 * TypedWirePropertyCopier, and writes such copies back onto an existing template. What it covers
 * is the lines with their amounts and job allocations, the keyed allocations with their banking
 * details, and the time allocation data. At each level the plain properties are copied
 * generically, with the nested members named in an exclusion set. Those members are then filled by
 * hand so that their contents are converted too. ToWire and ApplyWire share the same Replace
 * helpers, which only refill collections the target already holds, and read-only members are
 * written through TypedWireReadonlyLeafSetter.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

    /// <summary>
    /// Converts <see cref="IEmployeePaymentTemplate"/> and its line
    /// hierarchy between magic-proxy instances and the cross-domain
    /// proxies the typed-wire middleware serialises.
    /// </summary>
    public static class EmployeePaymentTemplateContractAdapter
    {
        /// <summary>
        /// Names are matched ordinally, so they must match the property names exactly. Each one is
        /// filled by a Replace helper after the generic copy, so a new nested collection needs an
        /// entry here and a helper call in both ToWire and ApplyWire.
        /// </summary>
        private static readonly HashSet<string> ExcludedProperties =
            new HashSet<string>(StringComparer.Ordinal)
            {
                "Lines",
                "EmployeePaymentTemplateAllocations",
                "TimeAllocationData",
            };

        /// <summary>
        /// These are left out of every line copy and written only by CopyFinancialExtrasToWire. A
        /// line that is not an IEmployeePaymentTemplateFinancialLine on both sides therefore gets
        /// neither member copied.
        /// </summary>
        private static readonly HashSet<string> LineExcludedProperties =
            new HashSet<string>(StringComparer.Ordinal)
            {
                "JobAllocationList",
                "Amount",
            };

        public static IEmployeePaymentTemplate ToWire(IEmployeePaymentTemplate template)
        {
            if (template == null) { throw new ArgumentNullException(nameof(template)); }
            // The copy leaves out the three collections, and the calls below fill them. If the
            // copier leaves a collection null, the matching helper returns without writing it.
            IEmployeePaymentTemplate wire =
                TypedWirePropertyCopier.CreateWire(template, ExcludedProperties);
            ReplaceLines(wire, template.Lines);
            ReplaceAllocations(wire, template.EmployeePaymentTemplateAllocations);
            ReplaceTimeAllocationData(wire, template.TimeAllocationData);
            return wire;
        }

        public static void ApplyWire(
            IEmployeePaymentTemplate target,
            IEmployeePaymentTemplate wire)
        {
            if (target == null) { throw new ArgumentNullException(nameof(target)); }
            if (wire == null) { throw new ArgumentNullException(nameof(wire)); }

            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                wire, target, ExcludedProperties);
            TypedWirePropertyCopier.CopyEntityId(wire, target);
            // <c>IsNew</c> is written through the read-only leaf setter.
            TypedWireReadonlyLeafSetter.Set(target, "IsNew", wire.IsNew);
            ReplaceLines(target, wire.Lines);
            ReplaceAllocations(target, wire.EmployeePaymentTemplateAllocations);
            ReplaceTimeAllocationData(target, wire.TimeAllocationData);
        }

        private static void ReplaceLines(
            IEmployeePaymentTemplate target,
            IList<IEmployeePaymentTemplateLineBase> source)
        {
            // The target's list must already exist. A null list stays null and nothing is added,
            // whatever the source holds.
            if (target?.Lines == null)
            {
                return;
            }

            // Clearing first makes this a full replacement, so a null source leaves an empty list
            // rather than the previous lines.
            target.Lines.Clear();
            if (source == null)
            {
                return;
            }

            // Null entries are dropped and order is kept, so a source of [a, null, b] yields two
            // converted lines, a then b.
            foreach (IEmployeePaymentTemplateLineBase line in source.Where(l => l != null))
            {
                target.Lines.Add(ToWireLine(line));
            }
        }

        private static void ReplaceAllocations(
            IEmployeePaymentTemplate target,
            IDictionary<int, IEmployeePaymentTemplateAllocation> source)
        {
            // This follows the same contract as ReplaceLines: a missing dictionary is skipped, and
            // an existing one is cleared before it is refilled.
            if (target?.EmployeePaymentTemplateAllocations == null)
            {
                return;
            }

            target.EmployeePaymentTemplateAllocations.Clear();
            if (source == null)
            {
                return;
            }

            foreach (KeyValuePair<int, IEmployeePaymentTemplateAllocation> pair in source)
            {
                // Keys are kept as they are, and entries with a null value are dropped, so {3: a,
                // 5: null} becomes {3: converted a}.
                if (pair.Value != null)
                {
                    target.EmployeePaymentTemplateAllocations[pair.Key] =
                        ToWireAllocation(pair.Value);
                }
            }
        }

        private static void ReplaceTimeAllocationData(
            IEmployeePaymentTemplate target,
            IList<IPayRunTimeAllocationData> source)
        {
            if (target?.TimeAllocationData == null)
            {
                return;
            }

            target.TimeAllocationData.Clear();
            if (source == null)
            {
                return;
            }

            foreach (IPayRunTimeAllocationData item in source.Where(x => x != null))
            {
                // Time allocation items go through the generic copier with no exclusion set,
                // unlike lines and allocations.
                target.TimeAllocationData.Add(TypedWirePropertyCopier.CreateWire(item));
            }
        }

        public static IEmployeePaymentTemplateLineBase ToWireLine(IEmployeePaymentTemplateLineBase line)
        {
            if (line == null) { throw new ArgumentNullException(nameof(line)); }

            IEmployeePaymentTemplateLineBase wire;
            // The first interface that matches decides the type CreateWire is called with. A line
            // implementing several of these interfaces is copied as the earliest one in this
            // chain, so reordering the checks changes the type its copy is created for.
            if (line is IEmployeePaymentTemplateHourlyWagesLine hourlyWages)
            {
                wire = TypedWirePropertyCopier.CreateWire(hourlyWages, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateEntitlementLine entitlement)
            {
                wire = TypedWirePropertyCopier.CreateWire(entitlement, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateSuperannuationExpenseLine superExpense)
            {
                wire = TypedWirePropertyCopier.CreateWire(superExpense, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine superBefore)
            {
                wire = TypedWirePropertyCopier.CreateWire(superBefore, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine superAfter)
            {
                wire = TypedWirePropertyCopier.CreateWire(superAfter, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateExpenseLine expense)
            {
                wire = TypedWirePropertyCopier.CreateWire(expense, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateDeductionLine deduction)
            {
                wire = TypedWirePropertyCopier.CreateWire(deduction, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateTaxLine tax)
            {
                wire = TypedWirePropertyCopier.CreateWire(tax, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateLine simple)
            {
                wire = TypedWirePropertyCopier.CreateWire(simple, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateFinancialAndHourlyLine financialAndHourly)
            {
                wire = TypedWirePropertyCopier.CreateWire(
                    financialAndHourly, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateHourlyLine hourly)
            {
                wire = TypedWirePropertyCopier.CreateWire(hourly, LineExcludedProperties);
            }
            else if (line is IEmployeePaymentTemplateFinancialLine financial)
            {
                wire = TypedWirePropertyCopier.CreateWire(financial, LineExcludedProperties);
            }
            else
            {
                // Lines that match none of the listed interfaces are still copied, as the base
                // line type.
                wire = TypedWirePropertyCopier.CreateWire(line, LineExcludedProperties);
            }

            // This runs for every line but returns early unless both the source and its copy are
            // financial lines.
            CopyFinancialExtrasToWire(line, wire);
            return wire;
        }

        private static void CopyFinancialExtrasToWire(
            IEmployeePaymentTemplateLineBase source,
            IEmployeePaymentTemplateLineBase wire)
        {
            if (!(source is IEmployeePaymentTemplateFinancialLine financial))
            {
                return;
            }

            if (!(wire is IEmployeePaymentTemplateFinancialLine wireFinancial))
            {
                return;
            }

            // When the source Amount is null, the copy's Amount is left as the excluded-property
            // copy produced it.
            if (financial.Amount != null)
            {
                // An existing mutable amount on the copy is filled in place. Otherwise a new
                // IMutableAmount copy replaces it through the read-only leaf setter.
                if (wireFinancial.Amount is IMutableAmount mutable)
                {
                    CopyAmountOntoMutable(financial.Amount, mutable);
                }
                else
                {
                    TypedWireReadonlyLeafSetter.Set(
                        wireFinancial,
                        "Amount",
                        TypedWirePropertyCopier.CreateWire<IMutableAmount>(financial.Amount));
                }
            }

            // Without a list on the copy there is nowhere to put job allocations, so none are
            // copied.
            if (wireFinancial.JobAllocationList == null)
            {
                return;
            }

            // Clearing before refilling means a null source list leaves an empty list, and null
            // job entries are skipped below.
            wireFinancial.JobAllocationList.Clear();
            if (financial.JobAllocationList == null)
            {
                return;
            }

            foreach (IEmployeePaymentTemplateFinancialLineJobAllocation job in
                financial.JobAllocationList.Where(j => j != null))
            {
                wireFinancial.JobAllocationList.Add(ToWireJobAllocation(job));
            }
        }

        private static IEmployeePaymentTemplateFinancialLineJobAllocation ToWireJobAllocation(
            IEmployeePaymentTemplateFinancialLineJobAllocation job)
        {
            // Amount is left out of the generic copy and set below as its own IAmount copy. A null
            // source amount leaves it unset.
            HashSet<string> jobExcluded = new HashSet<string>(StringComparer.Ordinal)
            {
                "Amount",
            };
            IEmployeePaymentTemplateFinancialLineJobAllocation wire =
                TypedWirePropertyCopier.CreateWire(job, jobExcluded);

            if (job.Amount != null)
            {
                TypedWireReadonlyLeafSetter.Set(
                    wire,
                    "Amount",
                    TypedWirePropertyCopier.CreateWire<IAmount>(job.Amount));
            }

            return wire;
        }

        private static void CopyAmountOntoMutable(IAmount source, IMutableAmount target)
        {
            if (source == null || target == null)
            {
                return;
            }

            // Value has an ordinary setter here, while the other three parts go through the leaf
            // setter. A null argument on either side makes the method do nothing.
            target.Value = source.Value;
            TypedWireReadonlyLeafSetter.Set(
                target, "ValueInLocalCurrency", source.ValueInLocalCurrency);
            TypedWireReadonlyLeafSetter.Set(
                target, "ForeignCurrencyId", source.ForeignCurrencyId);
            TypedWireReadonlyLeafSetter.Set(
                target, "CurrencyExchangeRate", source.CurrencyExchangeRate);
        }

        public static IEmployeePaymentTemplateAllocation ToWireAllocation(
            IEmployeePaymentTemplateAllocation allocation)
        {
            if (allocation == null) { throw new ArgumentNullException(nameof(allocation)); }

            // BankingDetails is excluded from the generic copy and assigned below, either as an
            // IBankingDetails copy or as null when the source has none.
            HashSet<string> excluded = new HashSet<string>(StringComparer.Ordinal)
            {
                "BankingDetails",
            };
            IEmployeePaymentTemplateAllocation wire =
                TypedWirePropertyCopier.CreateWire(allocation, excluded);
            wire.BankingDetails = allocation.BankingDetails == null
                ? null
                : TypedWirePropertyCopier.CreateWire<IBankingDetails>(allocation.BankingDetails);
            return wire;
        }
    }
}
