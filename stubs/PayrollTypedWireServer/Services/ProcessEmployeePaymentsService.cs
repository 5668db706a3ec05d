// Stand-in for the payroll service's employee payments (processing a pay run): the pays are
// recorded with a pay event each for the tax office, which are sent later.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;

namespace PayrollTypedWireServer.Services
{
    public sealed class ProcessEmployeePaymentsService : IProcessEmployeePaymentsTypedWireService
    {
        private readonly PayrollStore _store;

        public ProcessEmployeePaymentsService(PayrollStore store)
        {
            _store = store;
        }

        /// <summary>
        /// Records each pay that its rules do not stop and that the pay run has not recorded for its
        /// employee yet, with a summary and an unsent pay event; the pay run is then no longer in
        /// progress unless a pay was stopped.
        /// </summary>
        public IProcessEmployeePaymentsContainerResult ProcessEmployeePayments(IProcessEmployeePaymentsContainer container)
        {
            var results = new List<IValidationResult>();
            var summary = new List<IPayRunSummaryProjection>();
            int payRunId = container.PayRun?.Id ?? 0;
            foreach (IEmployeePaymentTemplate template in container.EmployeePaymentTemplates ?? new IEmployeePaymentTemplate[0])
            {
                IValidationResult[] templateResults = PayRules.Template(_store, template).ToArray();
                results.AddRange(templateResults);
                if (!PayrollRules.Blocks(templateResults) && _store.PayRunPays.Add(Tuple.Create(payRunId, template.EmployeeId)))
                {
                    PayRules.Record(_store, template);
                    summary.Add(ARLiveDynamicType<IPayRunSummaryProjection>.NewOrderedInstance());
                    IEmployeePayEvent payEvent = ARLiveDynamicType<IEmployeePayEvent>.NewOrderedInstance();
                    payEvent.PayRunId = payRunId;
                    _store.Insert(payEvent);
                }
            }

            if (!PayrollRules.Blocks(results) && _store.ActivePayRun?.PayRun.Id == payRunId)
            {
                _store.ActivePayRun = null;
            }

            IProcessEmployeePaymentsContainerResult result = ARLiveDynamicType<IProcessEmployeePaymentsContainerResult>.NewOrderedInstance();
            Wire.Set(result, nameof(result.PayRunSummary), summary.ToArray());
            Wire.Set(result, nameof(result.ValidationResults), results.ToArray());
            return result;
        }

        public ISendAllPayEventsContainerResult ProcessSendAllPayEvents(ISendAllPayEventsContainer container)
        {
            if (!_store.IsStpRegistered)
            {
                throw new InvalidOperationException("The company is not registered for Single Touch Payroll.");
            }

            PayRules.Send(_store, payEvent => true);
            return ARLiveDynamicType<ISendAllPayEventsContainerResult>.NewOrderedInstance();
        }

        public IEmployeePayEvent[] GetUnsentPayEvents()
        {
            return _store.All<IEmployeePayEvent>().ToArray();
        }

        /// <summary>
        /// The Single Touch Payroll data errors of a pay run: of the company, of the pay run and of
        /// each employee paid.
        /// </summary>
        public ISingleTouchPayrollDataValidationResult ProcessPayRunDataValidation(IProcessEmployeePaymentsContainer container)
        {
            IList<IEmployeePaymentTemplate> templates = container.EmployeePaymentTemplates ?? new IEmployeePaymentTemplate[0];
            ISingleTouchPayrollDataValidationResult result = ARLiveDynamicType<ISingleTouchPayrollDataValidationResult>.NewOrderedInstance();
            result.BusinessErrors = Errors(0, !_store.IsStpRegistered);
            result.PayrunErrors = Errors(container.PayRun?.Id ?? 0, templates.Count == 0);
            result.EmployeeErrors = templates
                .Where(template => _store.Get<ICard>(template.EmployeeId) == null)
                .Select(template => Errors(template.EmployeeId, true))
                .ToArray();
            return result;
        }

        /// <summary>
        /// The error group of a company (id 0), pay run or employee: one error when it fails.
        /// </summary>
        private static IPayrunValidationErrorGroup Errors(int id, bool fails)
        {
            IPayrunValidationErrorGroup group = ARLiveDynamicType<IPayrunValidationErrorGroup>.NewOrderedInstance();
            Wire.Set(group, nameof(group.Id), id);
            group.Errors = fails ? new[] { ARLiveDynamicType<IPayrunValidationError>.NewOrderedInstance() } : new IPayrunValidationError[0];
            return group;
        }
    }
}
