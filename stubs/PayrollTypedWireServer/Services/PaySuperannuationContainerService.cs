// Stand-in for the payroll service's pay superannuation container: the superannuation the
// employees are owed (the superannuation expense lines of their recorded pays less what was paid),
// super payments, their reversals and journals. The super payment service (registration, batch
// authorisation and its validation errors) is not here: it is unavailable and the company not
// registered with it.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PaySuperannuation;

namespace PayrollTypedWireServer.Services
{
    public sealed class PaySuperannuationContainerService : IPaySuperannuationContainerTypedWireService
    {
        private const string NoSuperService = "The super payment service is not available.";

        private readonly PayrollStore _store;

        public PaySuperannuationContainerService(PayrollStore store)
        {
            _store = store;
        }

        public PaySuperannuationContainerCompositeDto GetCompositeObject(IObjectSetVersion[] setVersions)
        {
            return GetCompositeObject();
        }

        /// <summary>
        /// A new super payment with the superannuation owed.
        /// </summary>
        public PaySuperannuationContainerCompositeDto GetCompositeObject()
        {
            return Composite(ARLiveDynamicType<IPaySuperannuationEvent>.NewOrderedInstance());
        }

        /// <summary>
        /// Null when no super payment has the id.
        /// </summary>
        public PaySuperannuationContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            IPaySuperannuationEvent payment = _store.Get<IPaySuperannuationEvent>(id);
            return payment == null ? null : Composite(payment);
        }

        public PaySuperannuationContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return GetCompositeObject();
        }

        /// <summary>
        /// A new super payment that takes back the one of that id; null when there is none.
        /// </summary>
        public PaySuperannuationContainerCompositeDto GetReversalCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            IPaySuperannuationEvent payment = _store.Get<IPaySuperannuationEvent>(id);
            if (payment == null)
            {
                return null;
            }

            IPaySuperannuationEvent reversal = ARLiveDynamicType<IPaySuperannuationEvent>.NewOrderedInstance();
            foreach (IPaySuperannuationEventLine line in payment.Lines)
            {
                IPaySuperannuationEventLine reversed = ARLiveDynamicType<IPaySuperannuationEventLine>.NewOrderedInstance();
                reversed.EmployeeId = line.EmployeeId;
                reversed.Amount = new Amount { Value = -line.Amount.Value };
                reversal.Lines.Add(reversed);
            }

            return Composite(reversal);
        }

        /// <summary>
        /// Records a new super payment unless its rules stop it: it is new, pays something and no
        /// employee more than is owed.
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(IPaySuperannuationContainer container)
        {
            IPaySuperannuationEvent payment = container.PaySuperannuationEvent;
            var results = new List<IValidationResult>();
            if (payment.Id != 0)
            {
                results.Add(PayrollRules.Result(Severity.Error, nameof(payment.Id), "Recorded"));
            }

            if (payment.Lines.Count == 0)
            {
                results.Add(PayrollRules.Result(Severity.Error, nameof(payment.Lines), "Required"));
            }

            results.AddRange(payment.Lines
                .GroupBy(line => line.EmployeeId)
                .Where(lines => lines.Sum(line => line.Amount.Value) > Owed(lines.Key))
                .Select(lines => PayrollRules.Result(Severity.Error, nameof(IPaySuperannuationEventLine.Amount), "MoreThanOwed")));
            if (PayrollRules.Blocks(results))
            {
                return new ValidationOutcomeDto { ValidationResults = results.ToArray() };
            }

            _store.Insert(payment);
            return new ValidationOutcomeDto { Success = true, ValidationResults = results.ToArray(), UpdatedId = payment.Id, ProcessedContainer = Container(payment) };
        }

        /// <summary>
        /// Null when the payment's rules stop it.
        /// </summary>
        public IPaySuperannuationContainer ProcessContainer(IPaySuperannuationContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        /// <summary>
        /// Records the payment and starts a new one.
        /// </summary>
        public ResetOutcomeDto ProcessContainerWithReset(IPaySuperannuationContainer container, IObjectSetVersion[] clientCacheState)
        {
            ValidationOutcomeDto outcome = ProcessContainerWithValidation(container);
            return new ResetOutcomeDto { Success = outcome.Success, ValidationResults = outcome.ValidationResults, Composite = outcome.Success ? GetCompositeObject() : null };
        }

        public IJournalTransaction RecapJournalTransaction(IPaySuperannuationContainer container)
        {
            return PayRules.Journal(container.PaySuperannuationEvent.Lines.Select(line => line.Amount.Value));
        }

        public ISuperBatchPayment AuthorisePayment(ISuperBatchPayment batchPayment)
        {
            throw new InvalidOperationException(NoSuperService);
        }

        public void GetSuperServiceBatchValidationError(IGetBatchValidationContainer containerToFetchValidation)
        {
            throw new InvalidOperationException(NoSuperService);
        }

        public LiveSuperServiceRegisterStatus CheckAndUpdateLiveSuperRegistrationStatus()
        {
            return LiveSuperServiceRegisterStatus.NotRegistered;
        }

        public LiveSuperServiceAvailabilityStatus CheckAvailabilityOfSuperService()
        {
            return LiveSuperServiceAvailabilityStatus.Unavailable;
        }

        /// <summary>
        /// The superannuation expense of the employee's recorded pays less its super payments.
        /// </summary>
        private decimal Owed(int employeeId)
        {
            return _store.All<IEmployeePaymentTemplate>()
                       .Where(template => template.EmployeeId == employeeId)
                       .SelectMany(template => template.Lines.OfType<IEmployeePaymentTemplateSuperannuationExpenseLine>())
                       .Sum(line => line.Amount.Value)
                   - _store.All<IPaySuperannuationEvent>()
                       .SelectMany(payment => payment.Lines.Where(line => line.EmployeeId == employeeId))
                       .Sum(line => line.Amount.Value);
        }

        private PaySuperannuationContainerCompositeDto Composite(IPaySuperannuationEvent payment)
        {
            return new PaySuperannuationContainerCompositeDto { ObjectContainer = Container(payment) };
        }

        /// <summary>
        /// The payment with what each employee is owed.
        /// </summary>
        private IPaySuperannuationContainer Container(IPaySuperannuationEvent payment)
        {
            IPaySuperannuationContainer container = ARLiveDynamicType<IPaySuperannuationContainer>.NewOrderedInstance();
            container.PaySuperannuationEvent = payment;
            foreach (int employeeId in _store.EmployeePayrollDetails.Keys.Where(id => Owed(id) != 0))
            {
                IPaySuperSummaryProjection owed = ARLiveDynamicType<IPaySuperSummaryProjection>.NewOrderedInstance();
                owed.EmployeeId = employeeId;
                owed.Amount = Owed(employeeId);
                container.PaySuperannuationSummaryList.Add(owed);
            }

            return container;
        }
    }
}
