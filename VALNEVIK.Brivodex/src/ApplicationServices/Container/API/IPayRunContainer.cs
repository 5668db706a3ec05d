/*
 * Holds the state of a pay run. It carries the current parameters and the saved document's
 * parameters, the pay run DTO, and the employee payment templates with their validation results.
 * It also carries timesheet summaries, unprocessed timesheet selections, UI-only data, and a
 * container of reference lookups.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPayRunContainer : IObjectContainer
    {
        IPayRunParameters PayRunParameters { get; set; }
        IPayRunParameters SavedPayRunDocumentParameters { get; set; }
        VALNEVIK.Brivodex.API.DTO.IPayRun PayRun { get; set; }
        IList<IEmployeePaymentTemplate> EmployeePaymentTemplates { get; set; }
        IEnumerable<IValidationResult> ValidationResults { get; set; }
        IList<IPayrollTimesheetSummaryProjection> PayrollTimesheetSummaries { get; set; }
        IList<ITimesheetEntryCalculationProjection> UnprocessedTimesheetSelections { get; set; }
        IPayRunUIOnlyData PayRunUIOnlyData { get; set; }
        IPayRunReferenceDataContainer ReferenceDataContainer { get; set; }
    }
}
