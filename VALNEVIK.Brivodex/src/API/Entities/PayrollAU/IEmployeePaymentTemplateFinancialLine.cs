/*
 * A template line with a mutable amount and a get-only list of job allocations, each carrying its
 * own amount.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePaymentTemplateFinancialLine : IEmployeePaymentTemplateLineBase
    {
        IMutableAmount Amount { get; }
        IList<IEmployeePaymentTemplateFinancialLineJobAllocation> JobAllocationList { get; }
    }
}
