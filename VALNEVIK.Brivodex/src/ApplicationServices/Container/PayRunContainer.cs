/*
 * Holds the state of a pay run: its current parameters and those of the saved pay run document,
 * and the pay run itself. It also carries the employee payment templates, validation results,
 * timesheet summaries and unprocessed timesheet selections. UI-only data and the pay run reference
 * data container complete the set.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class PayRunContainer : IPayRunContainer
    {
        public IPayRunParameters PayRunParameters { get; set; }

        /// <summary>
        /// Separate from PayRunParameters, so the saved and current parameters can hold different
        /// values.
        /// </summary>
        public IPayRunParameters SavedPayRunDocumentParameters { get; set; }

        public VALNEVIK.Brivodex.API.DTO.IPayRun PayRun { get; set; }

        public IList<IEmployeePaymentTemplate> EmployeePaymentTemplates { get; set; }

        public IEnumerable<IValidationResult> ValidationResults { get; set; }

        public IList<IPayrollTimesheetSummaryProjection> PayrollTimesheetSummaries { get; set; }

        public IList<ITimesheetEntryCalculationProjection> UnprocessedTimesheetSelections { get; set; }

        public IPayRunUIOnlyData PayRunUIOnlyData { get; set; }

        public IPayRunReferenceDataContainer ReferenceDataContainer { get; set; }
    }
}
