/*
 * Runs a pay run end to end against one PayrollServer per test. Its store starts with two
 * employees: Ann with wages 1500, tax 310 and a deduction of 50, and Bob with wages 1200 and tax
 * 220. Start calls StartPayRun with a fresh start container. The tests then save and reload the
 * run's document, add categories to standard pay, summarise timesheets, process payments, validate
 * single touch payroll data and declare a run. The pay run status's ActivePayRunId ties these
 * steps together: starting sets it, while processing every pay or deleting the run through the
 * launch returns it to 0. Pay events wait unsent after processing until the store's
 * IsStpRegistered flag is set and they are sent or declared.
 */
namespace Brivodex.Tests.Part006
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using PayrollTypedWireServer;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.DTO;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.Projections;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.ApplicationServices.Payroll;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun;
    using Xunit;

    /// <summary>
    /// A pay run through the pay run, launch, container, validation and employee payments
    /// facades and the payroll stand-in.
    /// </summary>
    public class PayRunTests
    {
        private readonly PayrollServer _server = new PayrollServer();
        private readonly CompanyFile _companyFile = new CompanyFile(new Application(), null);
        private readonly PayRunContainerTypedWireServiceFacade _payRunContainer;
        private readonly ProcessEmployeePaymentsTypedWireServiceFacade _payments;
        private readonly int _ann;
        private readonly int _bob;

        public PayRunTests()
        {
            _payRunContainer = new PayRunContainerTypedWireServiceFacade(_companyFile, new PayRunContainerClient(_server.CreateChannelFactory()));
            _payments = new ProcessEmployeePaymentsTypedWireServiceFacade(_companyFile, new ProcessEmployeePaymentsClient(_server.CreateChannelFactory()));
            // Ann's lines in order: wages, tax, deduction; the tests reach them by index, so this
            // order matters.
            _ann = _server.Store.AddEmployee(PayLines.Of<IEmployeePaymentTemplateLine>(1500), PayLines.Of<IEmployeePaymentTemplateTaxLine>(310), PayLines.Of<IEmployeePaymentTemplateDeductionLine>(50)).Id;
            // Bob has no deduction, so his template has two lines, with tax at index 1.
            _bob = _server.Store.AddEmployee(PayLines.Of<IEmployeePaymentTemplateLine>(1200), PayLines.Of<IEmployeePaymentTemplateTaxLine>(220)).Id;
        }

        [Fact]
        public void StartedPayRunHoldsEachEmployeesPayAndReferenceData()
        {
            // Templates come back in the order the employees were added, Ann then Bob.
            IPayRunContainer payRun = Start().ObjectContainer;

            Assert.Equal(new[] { _ann, _bob }, payRun.EmployeePaymentTemplates.Select(t => t.EmployeeId));
            // Each line keeps the amount and position given to AddEmployee.
            Assert.Equal(new[] { 1500m, 310m, 50m }, payRun.EmployeePaymentTemplates[0].Lines.Select(PayRules.Amount));
            Assert.IsAssignableFrom<IEmployeePaymentTemplateTaxLine>(payRun.EmployeePaymentTemplates[1].Lines[1]);
            // Reference data is keyed by employee Id and carries both the employee and their
            // standard pay lines.
            Assert.Equal(_bob, payRun.ReferenceDataContainer.EmployeePayrollDetails[_bob].Employee.Id);
            Assert.Equal(1200m, PayRules.Amount(payRun.ReferenceDataContainer.EmployeePayrollDetails[_bob].StandardPay[0]));
            // Starting a run makes it the active run in the status.
            Assert.Equal(payRun.PayRun.Id, _payRunContainer.GetPayRunStatus().ActivePayRunId);
            Assert.Equal(2, _payRunContainer.GetCompositeObject().ObjectContainer.EmployeePaymentTemplates.Count);
            // A run is already active, so initiating another one faults.
            Assert.Throws<FaultException>(() => _payRunContainer.InitiatePayRun(new IObjectSetVersion[0], StartContainer()));
        }

        [Fact]
        public void PayRunDocumentIsSavedLoadedAndDeleted()
        {
            IPayRunContainer payRun = Start().ObjectContainer;
            // UI-only data is set after the start so the save and load below must carry it
            // through.
            payRun.PayRunUIOnlyData.CheckedEmployeeIds = new[] { _bob };

            _payRunContainer.SavePayRunDocument(payRun);
            IPayRunDocument document = _payRunContainer.LoadPayRunDocument();
            // The document is deleted before the assertions; the copy loaded above remains usable,
            // and a later load returns null.
            _payRunContainer.DeletePayRunDocument();

            Assert.Equal(new[] { _bob }, document.PayRunUIOnlyData.CheckedEmployeeIds);
            Assert.Equal(payRun.PayRun.Id, document.PayRun.Id);
            Assert.Equal(310m, PayRules.Amount(document.EmployeePaymentTemplates[0].Lines[1]));
            Assert.Equal(_ann, document.ReferenceDataContainer.EmployeePayrollDetails[_ann].Employee.Id);
            Assert.Null(_payRunContainer.LoadPayRunDocument());
        }

        [Fact]
        public void CategoriesAddedToStandardPayAreInTheNextPay()
        {
            // The wages service is built straight on the store, without a channel, only to look up
            // the system hourly category.
            var wages = new PayrollTypedWireServer.Services.WagesPayrollCategoryService(_server.Store);
            int hourly = wages.GetSystemHourlyWages().Id;
            var deductions = new DeductionPayrollCategoryContainerTypedWireServiceFacade(_companyFile, new DeductionPayrollCategoryContainerClient(_server.CreateChannelFactory()));
            IDeductionPayrollCategoryContainer union = deductions.GetCompositeObjectNewContainer(null).ObjectContainer;
            union.DeductionPayrollCategory.Name = "Union Fees";
            deductions.ProcessContainer(union);
            int deduction = union.DeductionPayrollCategory.Id;

            // The hourly Id is given twice, yet Ann's three lines grow only to five, so a repeated
            // category is added once.
            _payRunContainer.AddPayrollCategories(_ann, new[] { hourly, hourly, deduction });

            IList<IEmployeePaymentTemplateLineBase> lines = Start().ObjectContainer.EmployeePaymentTemplates[0].Lines;
            // New lines follow the existing three in the order given: hourly at index 3, deduction
            // at index 4.
            Assert.Equal(5, lines.Count);
            Assert.IsAssignableFrom<IEmployeePaymentTemplateHourlyWagesLine>(lines[3]);
            Assert.Equal(hourly, lines[3].PayrollCategoryId);
            Assert.IsAssignableFrom<IEmployeePaymentTemplateDeductionLine>(lines[4]);
            Assert.Equal(deduction, lines[4].PayrollCategoryId);
            // An unknown category Id faults, and the fault message names it.
            Assert.Contains("Payroll category 99", Assert.Throws<FaultException>(() => _payRunContainer.AddPayrollCategories(_bob, new[] { 99 })).Message);
        }

        [Fact]
        public void TimesheetEntriesAreSummarisedByEmployee()
        {
            IStartPayRunContainer start = StartContainer();
            // Ann appears twice and Bob once, so her summary holds two lines and his one.
            foreach (int employeeId in new[] { _ann, _bob, _ann })
            {
                ITimesheetEntryCalculationProjection entry = ARLiveDynamicType<ITimesheetEntryCalculationProjection>.NewInstance();
                entry.EmployeeId = employeeId;
                start.PayRunParameters.UnprocessedTimesheetSelections.Add(entry);
            }

            IList<IPayrollTimesheetSummaryProjection> summaries = _payRunContainer.LoadTimeSheets(start);

            // One summary per employee, Ann first, whatever number of entries each has.
            Assert.Equal(new[] { _ann, _bob }, summaries.Select(s => s.EmployeeId));
            Assert.Equal(new[] { 2, 1 }, summaries.Select(s => s.Lines.Length));
        }

        [Fact]
        public void ProcessedPaysAreSummarisedAndTheirPayEventsSent()
        {
            IPayRunContainer payRun = Start().ObjectContainer;
            IProcessEmployeePaymentsContainer container = ARLiveDynamicType<IProcessEmployeePaymentsContainer>.NewInstance();
            container.PayRun = payRun.PayRun;
            container.EmployeePaymentTemplates = payRun.EmployeePaymentTemplates;

            // Both pays are valid, so both are summarised, the run is closed, and one pay event
            // per employee waits to be sent.
            IProcessEmployeePaymentsContainerResult result = _payments.ProcessEmployeePayments(container);

            Assert.Empty(result.ValidationResults);
            Assert.Equal(2, result.PayRunSummary.Count());
            Assert.Equal(0, _payRunContainer.GetPayRunStatus().ActivePayRunId);
            Assert.Equal(2, _payments.GetUnsentPayEvents().Count());
            // Sending while the store is not STP-registered faults; once the flag is set, the same
            // call clears both events.
            Assert.Throws<FaultException>(() => _payments.ProcessSendAllPayEvents(ARLiveDynamicType<ISendAllPayEventsContainer>.NewInstance()));

            _server.Store.IsStpRegistered = true;
            _payments.ProcessSendAllPayEvents(ARLiveDynamicType<ISendAllPayEventsContainer>.NewInstance());

            Assert.Empty(_payments.GetUnsentPayEvents());
        }

        [Fact]
        public void PaysStoppedByTheirRulesAreNotRecordedAndOnceCorrectedEachPayIsRecordedOnce()
        {
            IPayRunContainer payRun = Start().ObjectContainer;
            IEmployeePaymentTemplateFinancialLine wages = (IEmployeePaymentTemplateFinancialLine)payRun.EmployeePaymentTemplates[1].Lines[0];
            // A negative wage on Bob's pay stops his pay by its rule, while Ann's goes through.
            wages.Amount.Value = -5;
            IProcessEmployeePaymentsContainer container = ARLiveDynamicType<IProcessEmployeePaymentsContainer>.NewInstance();
            container.PayRun = payRun.PayRun;
            container.EmployeePaymentTemplates = payRun.EmployeePaymentTemplates;

            IProcessEmployeePaymentsContainerResult result = _payments.ProcessEmployeePayments(container);

            // One error, and one summary for Ann's pay; the run stays active because Bob's pay is
            // outstanding.
            Assert.Equal("Amount Negative", result.ValidationResults.Select(r => r.PropertyName + " " + r.Code).Single());
            Assert.Single(result.PayRunSummary);
            Assert.Equal(payRun.PayRun.Id, _payRunContainer.GetPayRunStatus().ActivePayRunId);

            wages.Amount.Value = 1200;
            // The same container is processed again after the correction, and only Bob is
            // summarised, so Ann's pay is not recorded a second time; two events remain, one per
            // employee, and the run closes.
            result = _payments.ProcessEmployeePayments(container);

            Assert.Empty(result.ValidationResults);
            Assert.Single(result.PayRunSummary);
            Assert.Equal(2, _payments.GetUnsentPayEvents().Count());
            Assert.Equal(0, _payRunContainer.GetPayRunStatus().ActivePayRunId);
        }

        [Fact]
        public void StpDataValidationGroupsTheErrorsOfCompanyPayRunAndEmployees()
        {
            IProcessEmployeePaymentsContainer container = ARLiveDynamicType<IProcessEmployeePaymentsContainer>.NewInstance();
            IEmployeePaymentTemplate stranger = ARLiveDynamicType<IEmployeePaymentTemplate>.NewInstance();
            // Employee 42 is not in the store, and the container has no pay run set.
            stranger.EmployeeId = 42;
            container.EmployeePaymentTemplates = new List<IEmployeePaymentTemplate> { stranger };

            // Results come back in three groups: one business error, no pay run errors and one
            // employee group for Id 42 with a single error.
            ISingleTouchPayrollDataValidationResult result = _payments.ProcessPayRunDataValidation(container);

            Assert.Single(result.BusinessErrors.Errors);
            Assert.Empty(result.PayrunErrors.Errors);
            IPayrunValidationErrorGroup employee = result.EmployeeErrors.Single();
            Assert.Equal(42, employee.Id);
            Assert.Single(employee.Errors);
        }

        [Fact]
        public void StpDeclarationSendsTheEventsOfAProcessedPayRun()
        {
            IPayRunContainer payRun = Start().ObjectContainer;
            IDeclareStpPayRunContainer declare = ARLiveDynamicType<IDeclareStpPayRunContainer>.NewInstance();
            declare.PayRunId = payRun.PayRun.Id;

            // Before processing and registration, the declaration returns both reasons in this
            // order rather than faulting.
            Assert.Equal(new[] { "IsStpRegistered NotRegistered", "PayRunId NotProcessed" }, _payRunContainer.DeclareStpPayRun(declare).Select(r => r.PropertyName + " " + r.Code));

            IProcessEmployeePaymentsContainer container = ARLiveDynamicType<IProcessEmployeePaymentsContainer>.NewInstance();
            container.PayRun = payRun.PayRun;
            container.EmployeePaymentTemplates = payRun.EmployeePaymentTemplates;
            _payments.ProcessEmployeePayments(container);
            _server.Store.IsStpRegistered = true;

            // Once the run is processed and the store registered, declaring returns no errors and
            // sends the run's pending events.
            Assert.Empty(_payRunContainer.DeclareStpPayRun(declare));
            Assert.Empty(_payments.GetUnsentPayEvents());
        }

        [Fact]
        public void PayRunIsReadAndDeletedAsAnEntityOrFromTheLaunch()
        {
            var payRuns = new PayRunTypedWireServiceFacade(_companyFile, new PayRunClient(_server.CreateChannelFactory()));
            var launch = new ProcessPayrollLaunchTypedWireServiceFacade(_companyFile, new ProcessPayrollLaunchClient(_server.CreateChannelFactory()));
            // InitiatePayRun creates the run with no templates yet, but with every employee
            // checked.
            IPayRunContainer initiated = _payRunContainer.InitiatePayRun(new IObjectSetVersion[0], StartContainer()).ObjectContainer;
            int first = initiated.PayRun.Id;

            Assert.Empty(initiated.EmployeePaymentTemplates);
            Assert.Equal(new[] { _ann, _bob }, initiated.PayRunUIOnlyData.CheckedEmployeeIds);
            Assert.Equal(first, payRuns.GetItemById(first).Id);
            // Deleting through the launch facade removes the entity and clears the active run.
            launch.DeletePayRun(first);
            Assert.Null(payRuns.GetItemById(first));
            Assert.Equal(0, _payRunContainer.GetPayRunStatus().ActivePayRunId);

            int second = Start().ObjectContainer.PayRun.Id;
            // The second run gets a new Id, and deleting it as an entity leaves no composite
            // object to fetch.
            payRuns.DeleteItem(second);

            Assert.NotEqual(first, second);
            Assert.Null(_payRunContainer.GetCompositeObject());
            // Deleting the same Id again faults, and this facade does not support GetNewItem.
            Assert.Throws<FaultException>(() => payRuns.DeleteItem(second));
            Assert.Throws<NotSupportedException>(() => payRuns.GetNewItem());
            _server.Store.IsStpRegistered = true;
            // With registration set, the readiness check answers true for the given token.
            Assert.True(launch.GetIsStpPreviousBmsIdReady("token"));
        }

        [Fact]
        public void PaysLinesAndParametersAreValidatedRemotelyAndFiltersLocally()
        {
            // The local validator records what it is asked to validate, so the test can see which
            // calls the facade routes to it rather than to the server.
            var local = new LocalPayRunValidation();
            var validation = new PayRunValidationTypedWireServiceFacade(_companyFile, new PayRunValidationClient(_server.CreateChannelFactory()), local);
            IEmployeePaymentTemplate template = Start().ObjectContainer.EmployeePaymentTemplates[0];
            // Lines[2] is Ann's deduction; setting -1 makes it fail the Negative rule.
            IEmployeePaymentTemplateFinancialLine line = (IEmployeePaymentTemplateFinancialLine)template.Lines[2];
            line.Amount.Value = -1;
            IPayRunParameters parameters = ARLiveDynamicType<IPayRunParameters>.NewInstance();
            IPayRunFilter filter = ARLiveDynamicType<IPayRunFilter>.NewInstance();

            // Validating the whole template returns the line's Negative error, but names the
            // template as the business object.
            IValidationResult result = Assert.Single(validation.Validate(template));
            Assert.Equal("Negative", result.Code);
            Assert.Same(template, result.BusinessObject);
            // Validating the line on Amount names the line itself as the business object.
            Assert.Same(line, Assert.Single(validation.Validate(line, "Amount")).BusinessObject);
            // Restricting validation to a different property of the line skips the amount rule.
            Assert.Empty(validation.Validate(line, "PayrollCategoryId"));
            // These parameters have no filter, unlike the ones StartContainer builds, and fail on
            // Filter.
            Assert.Equal("Filter", Assert.Single(validation.Validate(parameters)).PropertyName);
            Assert.Empty(validation.Validate(filter));
            // Only the filter reached the local validator, through its whole-entity overload; the
            // template, line and parameters did not.
            Assert.Equal(new object[] { filter, "whole" }, local.Validated.Single());
        }

        private ICompositeObject<IPayRunContainer> Start()
        {
            return _payRunContainer.StartPayRun(new IObjectSetVersion[0], StartContainer());
        }

        private static IStartPayRunContainer StartContainer()
        {
            // Builds the start container with parameters holding an empty filter; StartPayRun,
            // InitiatePayRun and LoadTimeSheets all take it.
            IStartPayRunContainer start = ARLiveDynamicType<IStartPayRunContainer>.NewInstance();
            start.PayRunParameters = ARLiveDynamicType<IPayRunParameters>.NewInstance();
            start.PayRunParameters.Filter = ARLiveDynamicType<IPayRunFilter>.NewInstance();
            return start;
        }

        /// <summary>
        /// The desktop's local pay run validation, which the host hands the facade.
        /// </summary>
        private sealed class LocalPayRunValidation : IPayRunValidationService
        {
            /// <summary>
            /// Each entry holds the validated entity, then either "whole" or the property names
            /// passed.
            /// </summary>
            public List<object[]> Validated { get; } = new List<object[]>();

            public IApplication Application => null;

            public ICompanyFile CompanyFile => null;

            public IEnumerable<IValidationResult> Validate(object entity)
            {
                Validated.Add(new[] { entity, "whole" });
                return new IValidationResult[0];
            }

            public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
            {
                // Throws, so a single-property request routed to this validator fails the test.
                throw new NotSupportedException();
            }

            public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
            {
                Validated.Add(new[] { entity, propertyNames });
                return new IValidationResult[0];
            }

            public IEnumerable<IValidationResult> ValidateAggregate(object entity, IPayRunValidationReferenceData referenceData)
            {
                throw new NotSupportedException();
            }

            public IEnumerable<IValidationResult> Validate(object entity, IPayRunValidationReferenceData referenceData)
            {
                throw new NotSupportedException();
            }

            public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
            {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Pay lines of the stand-in company's standard pay.
    /// </summary>
    internal static class PayLines
    {
        /// <summary>
        /// Creates a line of type T with its amount set; the constraint limits T to financial
        /// lines, whose Amount has a settable Value.
        /// </summary>
        public static T Of<T>(decimal amount) where T : class, IEmployeePaymentTemplateFinancialLine
        {
            T line = ARLiveDynamicType<T>.NewOrderedInstance();
            line.Amount.Value = amount;
            return line;
        }
    }
}
