// Stand-in for the payroll service's pay run container (the Process Payroll screen): the pay run in
// progress with a pay of each of its employees, its reference data as JSON, the saved pay run
// document, timesheets, pay run status and the Single Touch Payroll declaration.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;
using VALNEVIK.Brivodex.ServiceModel.Serialization;

namespace PayrollTypedWireServer.Services
{
    public sealed class PayRunContainerService : IPayRunContainerTypedWireService
    {
        private readonly PayrollStore _store;

        public PayRunContainerService(PayrollStore store)
        {
            _store = store;
        }

        public PayRunContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions)
        {
            return GetCompositeObject();
        }

        /// <summary>
        /// The pay run in progress; null when there is none.
        /// </summary>
        public PayRunContainerCompositeDto GetCompositeObject()
        {
            return _store.ActivePayRun == null ? null : Composite(_store.ActivePayRun);
        }

        /// <summary>
        /// Starts a pay run of every employee on file (all checked) with the parameters sent; one pay
        /// run at a time.
        /// </summary>
        public PayRunContainerCompositeDto InitiatePayRun(IObjectSetVersion[] objectSetVersions, IStartPayRunContainer startPayRunContainer)
        {
            if (_store.ActivePayRun != null)
            {
                throw new InvalidOperationException("Pay run " + _store.ActivePayRun.PayRun.Id + " is in progress.");
            }

            PayrollRules.Check(PayRules.Parameters(startPayRunContainer.PayRunParameters));
            IPayRunContainer container = ARLiveDynamicType<IPayRunContainer>.NewOrderedInstance();
            container.PayRunParameters = startPayRunContainer.PayRunParameters;
            container.PayRun = ARLiveDynamicType<IPayRun>.NewOrderedInstance();
            container.PayRun.Id = _store.Insert(ARLiveDynamicType<VALNEVIK.Brivodex.API.Entities.PayrollAU.IPayRun>.NewOrderedInstance()).Id;
            container.PayRunUIOnlyData = ARLiveDynamicType<IPayRunUIOnlyData>.NewOrderedInstance();
            container.PayRunUIOnlyData.CheckedEmployeeIds = _store.EmployeePayrollDetails.Keys.ToArray();
            _store.ActivePayRun = container;
            return Composite(container);
        }

        /// <summary>
        /// Makes the pay of each checked employee from its standard pay, starting the pay run first
        /// when none is in progress.
        /// </summary>
        public PayRunContainerCompositeDto StartPayRun(IObjectSetVersion[] objectSetVersions, IStartPayRunContainer container)
        {
            if (_store.ActivePayRun == null)
            {
                InitiatePayRun(objectSetVersions, container);
            }

            IPayRunContainer active = _store.ActivePayRun;
            active.EmployeePaymentTemplates = active.PayRunUIOnlyData.CheckedEmployeeIds.Select(id => PayRules.NewTemplate(_store, id)).ToList();
            return Composite(active);
        }

        /// <summary>
        /// The timesheet entries sent, by employee.
        /// </summary>
        public IPayrollTimesheetSummaryProjection[] LoadTimeSheets(IStartPayRunContainer startPayRunContainer)
        {
            return (startPayRunContainer.PayRunParameters?.UnprocessedTimesheetSelections ?? new ITimesheetEntryCalculationProjection[0])
                .GroupBy(entry => entry.EmployeeId)
                .Select(entries =>
                {
                    IPayrollTimesheetSummaryProjection summary = ARLiveDynamicType<IPayrollTimesheetSummaryProjection>.NewOrderedInstance();
                    summary.EmployeeId = entries.Key;
                    summary.Lines = entries.ToArray();
                    return summary;
                })
                .ToArray();
        }

        public PayRunContainerCompositeDto LoadPayRunDocument()
        {
            return _store.PayRunDocument;
        }

        public void SavePayRunDocument(PayRunContainerCompositeDto envelope)
        {
            _store.PayRunDocument = envelope;
        }

        public void DeletePayRunDocument()
        {
            _store.PayRunDocument = null;
        }

        /// <summary>
        /// Adds a line of each category that the employee's standard pay lacks.
        /// </summary>
        public void AddPayrollCategories(int employeePayrollDetailId, int[] payrollCategories)
        {
            IEmployeePayrollDetailProjection detail;
            if (!_store.EmployeePayrollDetails.TryGetValue(employeePayrollDetailId, out detail))
            {
                throw new KeyNotFoundException("Employee payroll details " + employeePayrollDetailId + " do not exist.");
            }

            int[] added = payrollCategories.Distinct().Where(id => detail.StandardPay.All(line => line.PayrollCategoryId != id)).ToArray();
            int missing = added.FirstOrDefault(id => PayRules.LineKind(_store, id) == null);
            if (missing != 0)
            {
                throw new KeyNotFoundException("Payroll category " + missing + " does not exist.");
            }

            foreach (int id in added)
            {
                detail.StandardPay.Add(PayRules.NewLine(PayRules.LineKind(_store, id), id, 0));
            }
        }

        public IPayRunStatus GetPayRunStatus()
        {
            IPayRunStatus status = ARLiveDynamicType<IPayRunStatus>.NewOrderedInstance();
            status.ActivePayRunId = _store.ActivePayRun?.PayRun.Id ?? 0;
            return status;
        }

        /// <summary>
        /// Sends the pay events of a processed pay run to the tax office; the company must be
        /// registered for Single Touch Payroll.
        /// </summary>
        public ValidationOutcomeDto DeclareStpPayRun(IDeclareStpPayRunContainer container)
        {
            var results = new List<IValidationResult>();
            if (!_store.IsStpRegistered)
            {
                results.Add(PayrollRules.Result(Severity.Error, "IsStpRegistered", "NotRegistered"));
            }

            if (_store.Get<VALNEVIK.Brivodex.API.Entities.PayrollAU.IPayRun>(container.PayRunId) == null)
            {
                results.Add(PayrollRules.Result(Severity.Error, nameof(container.PayRunId), "NotFound"));
            }
            else if (_store.ActivePayRun?.PayRun.Id == container.PayRunId)
            {
                results.Add(PayrollRules.Result(Severity.Error, nameof(container.PayRunId), "NotProcessed"));
            }

            bool success = !PayrollRules.Blocks(results);
            if (success)
            {
                PayRules.Send(_store, payEvent => payEvent.PayRunId == container.PayRunId);
            }

            return new ValidationOutcomeDto { Success = success, ValidationResults = results.ToArray() };
        }

        /// <summary>
        /// The container with the pay run's reference data (the employees' payroll details) as JSON.
        /// </summary>
        private PayRunContainerCompositeDto Composite(IPayRunContainer container)
        {
            IPayRunReferenceDataContainer referenceData = ARLiveDynamicType<IPayRunReferenceDataContainer>.NewOrderedInstance();
            referenceData.EmployeePayrollDetails = new Dictionary<int, IEmployeePayrollDetailProjection>(_store.EmployeePayrollDetails);
            return new PayRunContainerCompositeDto
            {
                ObjectContainer = container,
                SerializedData = new Dictionary<string, string> { { "ReferenceDataContainer", new JsonSerializer().Serialize(referenceData) } }
            };
        }
    }
}
