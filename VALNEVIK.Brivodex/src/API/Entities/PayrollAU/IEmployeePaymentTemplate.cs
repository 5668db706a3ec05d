/*
 * One employee's payment template, tied by employee id, with a read-only new flag; its lines,
 * integer-keyed allocations and time allocation data are get-only collections, so they are changed
 * in place rather than replaced.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePaymentTemplate : IAggregateRoot, IDomainObject
    {
        int EmployeeId { get; set; }
        bool IsNew { get; }
        IList<IEmployeePaymentTemplateLineBase> Lines { get; }
        IDictionary<int, IEmployeePaymentTemplateAllocation> EmployeePaymentTemplateAllocations { get; }
        IList<IPayRunTimeAllocationData> TimeAllocationData { get; }
    }
}
