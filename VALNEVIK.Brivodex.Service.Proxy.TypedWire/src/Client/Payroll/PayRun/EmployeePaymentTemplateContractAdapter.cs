/*
 * Converts an employee payment template to or from its wire form as a deep copy. The copier builds
 * each object from the flat properties, and this class then rebuilds every nested part itself:
 * lines, the keyed allocations, time allocation data, line amounts, job allocations and banking
 * details. ToWire and FromWire follow the same path in opposite directions, with the toWire flag
 * choosing the converter at each level. Target collections are only appended to or indexed into,
 * never cleared, so they are filled after the copier returns.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

    public static class EmployeePaymentTemplateContractAdapter
    {
        /// <summary>
        /// Each set names the properties handed to the copier for one object kind. The same names,
        /// apart from UID, are the ones this class then fills by hand, so adding a nested property
        /// means listing it here and copying it below.
        /// </summary>
        private static readonly HashSet<string> TemplateExcluded = new HashSet<string>(System.StringComparer.Ordinal) { "UID", "Lines", "EmployeePaymentTemplateAllocations", "TimeAllocationData" };
        private static readonly HashSet<string> FinancialLineExcluded = new HashSet<string>(System.StringComparer.Ordinal) { "UID", "Amount", "JobAllocationList" };
        private static readonly HashSet<string> LeafExcluded = new HashSet<string>(System.StringComparer.Ordinal) { "UID" };
        private static readonly HashSet<string> AllocationExcluded = new HashSet<string>(System.StringComparer.Ordinal) { "UID", "BankingDetails" };
        private static readonly HashSet<string> JobExcluded = new HashSet<string>(System.StringComparer.Ordinal) { "UID", "Amount" };

        /// <summary>
        /// Null in gives null out. The template-level copy comes first because CopyLines,
        /// CopyAllocations and CopyTimeAllocation need the target's collections to already exist
        /// and do nothing when they are null.
        /// </summary>
        public static IEmployeePaymentTemplate ToWire(IEmployeePaymentTemplate template)
        {
            if (template == null)
            {
                return null;
            }

            var wire = TypedWirePropertyCopier.CreateWire(template, TemplateExcluded);
            CopyLines(template, wire, toWire: true);
            CopyAllocations(template, wire, toWire: true);
            CopyTimeAllocation(template, wire, toWire: true);
            return wire;
        }

        /// <summary>
        /// Mirrors ToWire step for step, using CreateLocal in place of CreateWire at every level.
        /// </summary>
        public static IEmployeePaymentTemplate FromWire(IEmployeePaymentTemplate wire)
        {
            if (wire == null)
            {
                return null;
            }

            var local = TypedWirePropertyCopier.CreateLocal(wire, TemplateExcluded);
            CopyLines(wire, local, toWire: false);
            CopyAllocations(wire, local, toWire: false);
            CopyTimeAllocation(wire, local, toWire: false);
            return local;
        }

        /// <summary>
        /// Converts each line by its concrete kind and appends it to the target list. If either
        /// list is null, no lines are copied.
        /// </summary>
        private static void CopyLines(IEmployeePaymentTemplate source, IEmployeePaymentTemplate target, bool toWire)
        {
            if (source.Lines == null || target.Lines == null)
            {
                return;
            }

            // Null entries are dropped, so source lines [a, null, b] append two converted lines.
            // ToArray takes a snapshot before the loop writes anything.
            foreach (var line in source.Lines.Where(line => line != null).ToArray())
            {
                target.Lines.Add(toWire ? ToWireLine(line) : FromWireLine(line));
            }
        }

        /// <summary>
        /// The first matching type check wins, and the matched interface becomes TLine for the
        /// generic conversion. A line implementing several of these interfaces is therefore
        /// converted as the earliest one listed, and reordering the checks changes which type the
        /// copier is given.
        /// </summary>
        public static IEmployeePaymentTemplateLineBase ToWireLine(IEmployeePaymentTemplateLineBase line)
        {
            if (line is IEmployeePaymentTemplateHourlyWagesLine hourlyWagesLine) return ToOrderedFinancial(hourlyWagesLine);
            if (line is IEmployeePaymentTemplateLine payrollLine) return ToOrderedFinancial(payrollLine);
            if (line is IEmployeePaymentTemplateTaxLine taxLine) return ToOrderedFinancial(taxLine);
            if (line is IEmployeePaymentTemplateDeductionLine deductionLine) return ToOrderedFinancial(deductionLine);
            if (line is IEmployeePaymentTemplateExpenseLine expenseLine) return ToOrderedFinancial(expenseLine);
            if (line is IEmployeePaymentTemplateSuperannuationExpenseLine superExpenseLine) return ToOrderedFinancial(superExpenseLine);
            if (line is IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine superBeforeLine) return ToOrderedFinancial(superBeforeLine);
            if (line is IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine superAfterLine) return ToOrderedFinancial(superAfterLine);
            // Entitlement lines and any unrecognised line get only a shallow copy without UID.
            // They differ only in the static type passed to the copier.
            if (line is IEmployeePaymentTemplateEntitlementLine entitlement) return TypedWirePropertyCopier.CreateWire(entitlement, LeafExcluded);
            return TypedWirePropertyCopier.CreateWire(line, LeafExcluded);
        }

        private static IEmployeePaymentTemplateLineBase FromWireLine(IEmployeePaymentTemplateLineBase line)
        {
            if (line is IEmployeePaymentTemplateHourlyWagesLine hourlyWagesLine) return ToLocalFinancial(hourlyWagesLine);
            if (line is IEmployeePaymentTemplateLine payrollLine) return ToLocalFinancial(payrollLine);
            if (line is IEmployeePaymentTemplateTaxLine taxLine) return ToLocalFinancial(taxLine);
            if (line is IEmployeePaymentTemplateDeductionLine deductionLine) return ToLocalFinancial(deductionLine);
            if (line is IEmployeePaymentTemplateExpenseLine expenseLine) return ToLocalFinancial(expenseLine);
            if (line is IEmployeePaymentTemplateSuperannuationExpenseLine superExpenseLine) return ToLocalFinancial(superExpenseLine);
            if (line is IEmployeePaymentTemplateSuperannuationDeductionBeforeTaxLine superBeforeLine) return ToLocalFinancial(superBeforeLine);
            if (line is IEmployeePaymentTemplateSuperannuationDeductionAfterTaxLine superAfterLine) return ToLocalFinancial(superAfterLine);
            if (line is IEmployeePaymentTemplateEntitlementLine entitlement) return TypedWirePropertyCopier.CreateLocal(entitlement, LeafExcluded);
            return TypedWirePropertyCopier.CreateLocal(line, LeafExcluded);
        }

        /// <summary>
        /// Shared by all eight financial line kinds. It excludes Amount and JobAllocationList from
        /// the shallow copy, then moves the amount's Value into the target's existing Amount object
        /// and converts each job allocation.
        /// </summary>
        private static TLine ToOrderedFinancial<TLine>(TLine source)
            where TLine : class, IEmployeePaymentTemplateFinancialLine
        {
            var wire = TypedWirePropertyCopier.CreateWire(source, FinancialLineExcluded);
            CopyAmountValue(source, wire);
            CopyJobAllocations(source, wire, toWire: true);
            return wire;
        }

        /// <summary>
        /// Local-direction twin of ToOrderedFinancial, with identical steps and exclusions.
        /// </summary>
        private static TLine ToLocalFinancial<TLine>(TLine source)
            where TLine : class, IEmployeePaymentTemplateFinancialLine
        {
            var local = TypedWirePropertyCopier.CreateLocal(source, FinancialLineExcluded);
            CopyAmountValue(source, local);
            CopyJobAllocations(source, local, toWire: false);
            return local;
        }

        /// <summary>
        /// Copies entries under their original keys through the indexer, so a key the target
        /// already holds is overwritten rather than duplicated. Entries with a null value are
        /// skipped.
        /// </summary>
        private static void CopyAllocations(IEmployeePaymentTemplate source, IEmployeePaymentTemplate target, bool toWire)
        {
            // The reference check stops a collection the copier left shared between source and
            // target from being written back into itself.
            if (source.EmployeePaymentTemplateAllocations == null || target.EmployeePaymentTemplateAllocations == null || ReferenceEquals(source.EmployeePaymentTemplateAllocations, target.EmployeePaymentTemplateAllocations))
            {
                return;
            }

            foreach (var allocation in source.EmployeePaymentTemplateAllocations.ToArray())
            {
                if (allocation.Value != null)
                {
                    target.EmployeePaymentTemplateAllocations[allocation.Key] = toWire ? ToWireAllocation(allocation.Value) : FromWireAllocation(allocation.Value);
                }
            }
        }

        /// <summary>
        /// Time allocation items are leaf objects: each non-null item is shallow-copied without UID
        /// and appended, using the same skip rules as the other collections.
        /// </summary>
        private static void CopyTimeAllocation(IEmployeePaymentTemplate source, IEmployeePaymentTemplate target, bool toWire)
        {
            if (source.TimeAllocationData == null || target.TimeAllocationData == null || ReferenceEquals(source.TimeAllocationData, target.TimeAllocationData))
            {
                return;
            }

            foreach (var item in source.TimeAllocationData.Where(item => item != null).ToArray())
            {
                target.TimeAllocationData.Add(toWire ? TypedWirePropertyCopier.CreateWire(item, LeafExcluded) : TypedWirePropertyCopier.CreateLocal(item, LeafExcluded));
            }
        }

        /// <summary>
        /// Called once per financial line, this appends a converted copy of each non-null job
        /// allocation. It is skipped when either list is null or both are the same instance.
        /// </summary>
        private static void CopyJobAllocations(IEmployeePaymentTemplateFinancialLine source, IEmployeePaymentTemplateFinancialLine target, bool toWire)
        {
            if (source.JobAllocationList == null || target.JobAllocationList == null || ReferenceEquals(source.JobAllocationList, target.JobAllocationList))
            {
                return;
            }

            foreach (var job in source.JobAllocationList.Where(item => item != null).ToArray())
            {
                target.JobAllocationList.Add(toWire ? ToWireJob(job) : FromWireJob(job));
            }
        }

        /// <summary>
        /// BankingDetails is excluded from the shallow copy and rebuilt as its own wire object.
        /// When the source has none, the copier's value for it is left as is.
        /// </summary>
        private static IEmployeePaymentTemplateAllocation ToWireAllocation(IEmployeePaymentTemplateAllocation source)
        {
            var wire = TypedWirePropertyCopier.CreateWire(source, AllocationExcluded);
            if (source.BankingDetails != null)
            {
                wire.BankingDetails = TypedWirePropertyCopier.CreateWire(source.BankingDetails, LeafExcluded);
            }

            return wire;
        }

        private static IEmployeePaymentTemplateAllocation FromWireAllocation(IEmployeePaymentTemplateAllocation source)
        {
            var local = TypedWirePropertyCopier.CreateLocal(source, AllocationExcluded);
            if (source.BankingDetails != null)
            {
                local.BankingDetails = TypedWirePropertyCopier.CreateLocal(source.BankingDetails, LeafExcluded);
            }

            return local;
        }

        /// <summary>
        /// The job's Amount is excluded from the shallow copy and only its Value is transferred, as
        /// with the line-level amount.
        /// </summary>
        private static IEmployeePaymentTemplateFinancialLineJobAllocation ToWireJob(IEmployeePaymentTemplateFinancialLineJobAllocation source)
        {
            var wire = TypedWirePropertyCopier.CreateWire(source, JobExcluded);
            CopyJobAmount(source, wire);
            return wire;
        }

        private static IEmployeePaymentTemplateFinancialLineJobAllocation FromWireJob(IEmployeePaymentTemplateFinancialLineJobAllocation source)
        {
            var local = TypedWirePropertyCopier.CreateLocal(source, JobExcluded);
            CopyJobAmount(source, local);
            return local;
        }

        /// <summary>
        /// Requires both Amount objects to exist; otherwise the target keeps what the copier
        /// produced. The assignment goes through dynamic, so Value is resolved against the target
        /// amount's runtime type rather than the interface.
        /// </summary>
        private static void CopyJobAmount(IEmployeePaymentTemplateFinancialLineJobAllocation source, IEmployeePaymentTemplateFinancialLineJobAllocation target)
        {
            if (source.Amount == null || target.Amount == null)
            {
                return;
            }

            ((dynamic)target.Amount).Value = source.Amount.Value;
        }

        /// <summary>
        /// Writes into the target's own Amount object instead of replacing it. A null Amount on
        /// either side leaves the target unchanged.
        /// </summary>
        private static void CopyAmountValue(IEmployeePaymentTemplateFinancialLine source, IEmployeePaymentTemplateFinancialLine target)
        {
            if (source.Amount == null || target.Amount == null)
            {
                return;
            }

            target.Amount.Value = source.Amount.Value;
        }
    }
}
