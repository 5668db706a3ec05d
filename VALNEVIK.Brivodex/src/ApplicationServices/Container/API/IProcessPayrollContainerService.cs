/*
 * Drives payroll processing over a memberless container. It offers a filter-based loader and
 * ProcessContainer overloads that also return the resulting pay run and a result container. It
 * deletes and activates templates, executes a run from templates with an ignoreWarning flag, and
 * deletes pay runs. It also checks previous-id readiness using an auth token.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IProcessPayrollContainerService : IObjectContainerBusinessService<IProcessPayrollContainer>, IObjectContainerProcessService<IProcessPayrollContainer>, IObjectContainerService<IProcessPayrollContainer>
    {
        void DeletePayRun(int payRunId);
        bool GetIsStpPreviousBmsIdReady(string authToken);
        ICompositeObject<IProcessPayrollContainer> GetContainerObjectByFilter(IEnumerable<IObjectSetVersion> objectSetVersions, IProcessPayrollFilter filter);
        void ProcessContainer(IProcessPayrollContainer container, out IPayRun payRun, out IProcessPayrollResultContainer resultContainer);
        /// <summary>
        /// Differs from the overload above only in its bool return and the out parameter that
        /// returns validation results.
        /// </summary>
        bool ProcessContainer(IProcessPayrollContainer container, out IEnumerable<IValidationResult> results, out IPayRun payRun, out IProcessPayrollResultContainer resultContainer);
        void DeleteEmployeePaymentTemplates(IEnumerable<int> employeePaymentTemplateIds);
        IEnumerable<IEmployeePaymentEvent> ExecutePayRunFromTemplates(int payRunId, IEnumerable<int> templateIdsToDelete, out IEnumerable<IValidationResult> validationResults, bool ignoreWarning);
        void MarkSelectedTemplatesActive(int payRunId, IEnumerable<int> selectedTemplateIds);
        /// <summary>
        /// Returns an employee card, a wages category and a template id through out parameters.
        /// </summary>
        void ValidateHourlyWagesLinesForEntitlements(IEnumerable<int> selectedEmployeeTemplatesList, out ICard employees, out IWagesPayrollCategory wagesPayrollCategories, out int templateId);
    }
}
