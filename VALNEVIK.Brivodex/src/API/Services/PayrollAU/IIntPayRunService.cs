/*
 * Declares the pay run service over IPayRun, which offers two routes to employee payment events.
 * One route executes a run directly from per-employee EmployeePayRunData. The other first adds
 * employee payment templates, marks the selected ones active, and executes from the templates
 * while deleting the listed template ids. The service also creates blank timesheet selection
 * lines, employee filters, custom list values and classifications.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntPayRunService : IBusinessObjectService<IPayRun>
    {
        IEnumerable<IEmployeePaymentEvent> ExecutePayRun(int payRunId, IEnumerable<EmployeePayRunData> employeePayData);
        /// <summary>
        /// includeStandardPayAmounts defaults to true.
        /// GetInsertedEmployeeTemplatesWithValidationResults takes the same inputs but requires the
        /// flag, and it returns a dictionary keyed by template whose values are validation results.
        /// </summary>
        IEnumerable<IEmployeePaymentTemplate> AddEmployeeTemplates(int payRunId, IEnumerable<EmployeePayRunData> employeePayData, bool includeStandardPayAmounts = true);
        bool DeleteEmployeePaymentTemplates(IEnumerable<int> employeePaymentTemplateIds);
        IEnumerable<IEmployeePaymentEvent> ExecutePayRunFromTemplates(int payRunId, IEnumerable<int> templateIdsToDelete, out IEnumerable<IValidationResult> validationResults);
        IEnumerable<IEmployeePaymentEvent> ExecutePayRunFromTemplates(int payRunId, IEnumerable<int> templateIdsToDelete);
        IPayRunTimesheetSelection GetNewTimesheetSelectionLine(int employeeId, DateTime startDate, bool selected);
        void MarkSelectedTemplatesActive(int payRunId, IEnumerable<int> selectedTemplateIds);
        IProcessPayrollEmployeeFilter GetNewProcessPayrollEmployeeFilter();
        IPayRunCustomListValue GetNewPayRunCustomListValue();
        IPayRunEmployeeClassification GetNewPayRunEmployeeClassification();
        Dictionary<IEmployeePaymentTemplate, IEnumerable<IValidationResult>> GetInsertedEmployeeTemplatesWithValidationResults(int payRunId, IEnumerable<EmployeePayRunData> employeePayData, bool includeStandardPayAmounts);
    }
}
