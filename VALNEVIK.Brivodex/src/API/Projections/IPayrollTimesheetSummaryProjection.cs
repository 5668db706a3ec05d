namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IPayrollTimesheetSummaryProjection
    {
        ITimesheetEntryCalculationProjection[] Lines { get; set; }
    }
}
