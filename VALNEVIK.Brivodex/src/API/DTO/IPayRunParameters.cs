/*
 * Inputs of a pay run: a filter, leave in advance and unprocessed timesheet selections. As an
 * IDomainObject, it can report property changes.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRunParameters : IDomainObject
    {
        IPayRunFilter Filter { get; set; }
        IPayRunLeaveInAdvance LeaveInAdvance { get; set; }
        IList<ITimesheetEntryCalculationProjection> UnprocessedTimesheetSelections { get; set; }
    }
}
