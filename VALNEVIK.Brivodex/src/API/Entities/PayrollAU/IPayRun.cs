/*
 * A pay run aggregate with a get-only list of timesheet selections and a settable employee filter.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IPayRun : IAggregateRoot
    {
        IList<IPayRunTimesheetSelection> Lines { get; }
        IProcessPayrollEmployeeFilter Filter { get; set; }
    }
}
