/*
 * Gathers what a pay run works with into one object: the run, its parameters, employee payment
 * templates, UI-only data, timesheet selections and reference data. The parameters hold their own
 * UnprocessedTimesheetSelections too, and nothing here keeps the two lists in step.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRunDocument
    {
        IPayRunParameters PayRunParameters { get; set; }
        IPayRun PayRun { get; set; }
        IList<IEmployeePaymentTemplate> EmployeePaymentTemplates { get; set; }
        IPayRunUIOnlyData PayRunUIOnlyData { get; set; }
        IList<ITimesheetEntryCalculationProjection> UnprocessedTimesheetSelections { get; set; }
        IPayRunReferenceDataContainer ReferenceDataContainer { get; set; }
    }
}
