/*
 * Timesheet summary for one employee, with calculated entries as an array.
 */
namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IPayrollTimesheetSummaryProjection
    {
        int EmployeeId { get; set; }
        ITimesheetEntryCalculationProjection[] Lines { get; set; }
    }
}
