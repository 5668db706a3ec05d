/*
 * Implements the internal pay run entity service, but only GetItemById and the single-argument
 * DeleteItem reach the PayRunClient. Every other member throws NotSupportedException, so the class
 * can stand wherever the interface is required while serving only lookup by id and plain deletion.
 * Overloads that declare an out sequence of validation results set it to an empty sequence before
 * they throw. The company file only backs Application and the explicit CompanyFile property. As in
 * the container facade, both fields are fixed at construction and are never null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class PayRunTypedWireServiceFacade : IIntPayRunService
    {
        private readonly ICompanyFile _companyFile;
        private readonly PayRunClient _client;

        /// <summary>
        /// The client factory runs before the null checks in the internal constructor, so a null
        /// companyFile is first handled by PayRunClientFactory.Create.
        /// </summary>
        public PayRunTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, PayRunClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Lets code in the same assembly supply its own client; a null argument throws
        /// ArgumentNullException.
        /// </summary>
        internal PayRunTypedWireServiceFacade(ICompanyFile companyFile, PayRunClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile API.Services.Core.IService.CompanyFile => _companyFile;

        /// <summary>
        /// Returns the client's pay run as is; what a missing id yields depends on the client.
        /// </summary>
        public IPayRun GetItemById(int id)
        {
            return _client.GetItemById(id);
        }

        /// <summary>
        /// Deletion goes to the client with no validation results returned; the overload below that
        /// reports results is not supported.
        /// </summary>
        public void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        public bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            // Empty rather than null, unlike the container facades, though the throw means callers
            // never see it.
            results = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("DeleteItem with validation is not on the Process Payroll entity TypedWire contract.");
        }

        /// <summary>
        /// Creating, listing and bulk-fetching pay runs all throw from here on, so callers cannot
        /// build or enumerate pay runs through this service.
        /// </summary>
        public IPayRun GetNewItem()
        {
            throw new NotSupportedException("GetNewItem is not on the Process Payroll TypedWire contract.");
        }

        public IEnumerable<IPayRun> GetAllItems()
        {
            throw new NotSupportedException("GetAllItems is not on the Process Payroll TypedWire contract.");
        }

        public IEnumerable<IPayRun> GetMultipleItemsById(IEnumerable<int> ids)
        {
            throw new NotSupportedException("GetMultipleItemsById is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// Both insert overloads and both bulk insert overloads throw, so no new pay run can be
        /// written through this class.
        /// </summary>
        public IPayRun InsertItem(IPayRun item)
        {
            throw new NotSupportedException("InsertItem is not on the Process Payroll TypedWire contract.");
        }

        public IPayRun InsertItem(IPayRun item, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("InsertItem is not on the Process Payroll TypedWire contract.");
        }

        public IEnumerable<IPayRun> InsertItems(IEnumerable<IPayRun> items)
        {
            throw new NotSupportedException("InsertItems is not on the Process Payroll TypedWire contract.");
        }

        public IEnumerable<IPayRun> InsertItems(IEnumerable<IPayRun> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("InsertItems is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// Updates throw in every overload, single and bulk, with or without validation results.
        /// </summary>
        public IPayRun UpdateItem(IPayRun item)
        {
            throw new NotSupportedException("UpdateItem is not on the Process Payroll TypedWire contract.");
        }

        public IPayRun UpdateItem(IPayRun item, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("UpdateItem is not on the Process Payroll TypedWire contract.");
        }

        public IEnumerable<IPayRun> UpdateItems(IEnumerable<IPayRun> items)
        {
            throw new NotSupportedException("UpdateItems is not on the Process Payroll TypedWire contract.");
        }

        public IEnumerable<IPayRun> UpdateItems(IEnumerable<IPayRun> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("UpdateItems is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// Bulk deletion throws even though single deletion by id is forwarded.
        /// </summary>
        public bool DeleteItems(IEnumerable<int> items)
        {
            throw new NotSupportedException("DeleteItems is not on the Process Payroll TypedWire contract.");
        }

        public bool DeleteItems(IEnumerable<int> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("DeleteItems is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// Neither existence check is available, including the overload that takes a data session,
        /// so callers must use GetItemById to learn whether an id exists.
        /// </summary>
        public bool ItemExists(int id)
        {
            throw new NotSupportedException("ItemExists is not on the Process Payroll TypedWire contract.");
        }

        public bool ItemExists(IDataSession ds, int id)
        {
            throw new NotSupportedException("ItemExists is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// The count is not available either, because GetAllItems also throws.
        /// </summary>
        public int ItemCount()
        {
            throw new NotSupportedException("ItemCount is not on the Process Payroll TypedWire contract.");
        }

        /// <summary>
        /// All three Validate overloads and GetValidationRules throw; validation for these entities
        /// is handled by PayRunValidationClient, which this facade does not call.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity)
        {
            throw new NotSupportedException("Validate is not on the Process Payroll entity TypedWire contract.");
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            throw new NotSupportedException("Validate is not on the Process Payroll entity TypedWire contract.");
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            throw new NotSupportedException("Validate is not on the Process Payroll entity TypedWire contract.");
        }

        public IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IBusinessRuleDescriptor> GetValidationRules(Type t)
        {
            throw new NotSupportedException("GetValidationRules is not on the Process Payroll entity TypedWire contract.");
        }

        /// <summary>
        /// The message names a different contract than the other members do, but the behaviour is
        /// the same NotSupportedException.
        /// </summary>
        public IEnumerable<IEmployeePaymentEvent> ExecutePayRun(int payRunId, IEnumerable<EmployeePayRunData> employeePayData)
        {
            throw new NotSupportedException("ExecutePayRun stays on the process-payments contract.");
        }

        /// <summary>
        /// The template operations below all throw, so templates cannot be added, deleted,
        /// activated or executed through this facade.
        /// </summary>
        public IEnumerable<IEmployeePaymentTemplate> AddEmployeeTemplates(int payRunId, IEnumerable<EmployeePayRunData> employeePayData, bool includeStandardPayAmounts = true)
        {
            throw new NotSupportedException("AddEmployeeTemplates is not on the Process Payroll entity TypedWire contract.");
        }

        public bool DeleteEmployeePaymentTemplates(IEnumerable<int> employeePaymentTemplateIds)
        {
            throw new NotSupportedException("DeleteEmployeePaymentTemplates is not on the Process Payroll entity TypedWire contract.");
        }

        /// <summary>
        /// Sets the out results to an empty sequence before throwing, matching the other out
        /// overloads in this class.
        /// </summary>
        public IEnumerable<IEmployeePaymentEvent> ExecutePayRunFromTemplates(int payRunId, IEnumerable<int> templateIdsToDelete, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("ExecutePayRunFromTemplates is not on the Process Payroll entity TypedWire contract.");
        }

        public IEnumerable<IEmployeePaymentEvent> ExecutePayRunFromTemplates(int payRunId, IEnumerable<int> templateIdsToDelete)
        {
            throw new NotSupportedException("ExecutePayRunFromTemplates is not on the Process Payroll entity TypedWire contract.");
        }

        /// <summary>
        /// Factory members for selection lines, filters, custom list values and classifications
        /// throw, so no such objects can be obtained here.
        /// </summary>
        public IPayRunTimesheetSelection GetNewTimesheetSelectionLine(int employeeId, DateTime startDate, bool selected)
        {
            throw new NotSupportedException("GetNewTimesheetSelectionLine is not on the Process Payroll entity TypedWire contract.");
        }

        public void MarkSelectedTemplatesActive(int payRunId, IEnumerable<int> selectedTemplateIds)
        {
            throw new NotSupportedException("MarkSelectedTemplatesActive is not on the Process Payroll entity TypedWire contract.");
        }

        public IProcessPayrollEmployeeFilter GetNewProcessPayrollEmployeeFilter()
        {
            throw new NotSupportedException("GetNewProcessPayrollEmployeeFilter is not on the Process Payroll entity TypedWire contract.");
        }

        public IPayRunCustomListValue GetNewPayRunCustomListValue()
        {
            throw new NotSupportedException("GetNewPayRunCustomListValue is not on the Process Payroll entity TypedWire contract.");
        }

        public IPayRunEmployeeClassification GetNewPayRunEmployeeClassification()
        {
            throw new NotSupportedException("GetNewPayRunEmployeeClassification is not on the Process Payroll entity TypedWire contract.");
        }

        /// <summary>
        /// The last pay-run-specific member, and it also throws; a caller must not depend on any
        /// dictionary coming back.
        /// </summary>
        public Dictionary<IEmployeePaymentTemplate, IEnumerable<IValidationResult>> GetInsertedEmployeeTemplatesWithValidationResults(int payRunId, IEnumerable<EmployeePayRunData> employeePayData, bool includeStandardPayAmounts)
        {
            throw new NotSupportedException("GetInsertedEmployeeTemplatesWithValidationResults is not on the Process Payroll entity TypedWire contract.");
        }
    }
}
