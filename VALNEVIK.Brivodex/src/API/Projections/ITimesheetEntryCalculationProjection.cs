/*
 * A timesheet entry calculation, carrying the employee id it belongs to.
 */
namespace VALNEVIK.Brivodex.API.Projections
{
    public interface ITimesheetEntryCalculationProjection
    {
        int EmployeeId { get; set; }
    }
}
