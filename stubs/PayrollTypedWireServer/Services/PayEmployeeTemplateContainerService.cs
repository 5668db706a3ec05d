// Stand-in for the payroll service's pay employee container (paying one employee): a new pay or the
// pay of an employee from its standard pay, the payment, the employee's bank allocations and the
// pay's journal.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate;

namespace PayrollTypedWireServer.Services
{
    public sealed class PayEmployeeTemplateContainerService : IPayEmployeeTemplateContainerTypedWireService
    {
        private readonly PayrollStore _store;

        public PayEmployeeTemplateContainerService(PayrollStore store)
        {
            _store = store;
        }

        public PayEmployeeTemplateContainerCompositeDto GetCompositeObject(IObjectSetVersion[] setVersions)
        {
            return GetCompositeObject();
        }

        public PayEmployeeTemplateContainerCompositeDto GetCompositeObject()
        {
            IEmployeePaymentTemplate template = ARLiveDynamicType<IEmployeePaymentTemplate>.NewOrderedInstance();
            Wire.Set(template, nameof(template.IsNew), true);
            return Composite(template);
        }

        /// <summary>
        /// A new pay of the employee of that id; null when it has no payroll details.
        /// </summary>
        public PayEmployeeTemplateContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            IEmployeePaymentTemplate template = PayRules.NewTemplate(_store, id);
            return template == null ? null : Composite(template);
        }

        public PayEmployeeTemplateContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return GetCompositeObject();
        }

        /// <summary>
        /// Records the pay and its payment unless its rules stop it.
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(IPayEmployeeTemplateContainer container)
        {
            IValidationResult[] results = PayRules.Template(_store, container.EmployeePaymentTemplate).ToArray();
            if (PayrollRules.Blocks(results))
            {
                return new ValidationOutcomeDto { ValidationResults = results };
            }

            PayRules.Record(_store, container.EmployeePaymentTemplate);
            container.EmployeePaymentEventForTemplate = _store.Insert(ARLiveDynamicType<IEmployeePaymentEvent>.NewOrderedInstance());
            return new ValidationOutcomeDto { Success = true, ValidationResults = results, ProcessedContainer = container };
        }

        /// <summary>
        /// Null when the pay's rules stop it.
        /// </summary>
        public IPayEmployeeTemplateContainer ProcessContainer(IPayEmployeeTemplateContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        /// <summary>
        /// Only an employee paid electronically keeps bank allocations.
        /// </summary>
        public void UpdateEmployeePaymentDetails(int employeeId, PayMethod payMethod, IDictionary<int, IEmployeePaymentTemplateAllocation> employeePaymentTemplateAllocations)
        {
            ICard card = _store.Get<ICard>(employeeId);
            if (card == null)
            {
                throw new KeyNotFoundException("Employee " + employeeId + " does not exist.");
            }

            card.PayAllocations = payMethod == PayMethod.Electronic && employeePaymentTemplateAllocations != null
                ? new Dictionary<int, IEmployeePaymentTemplateAllocation>(employeePaymentTemplateAllocations)
                : new Dictionary<int, IEmployeePaymentTemplateAllocation>();
        }

        public IJournalTransaction GetEmployeePaymentJournalTransaction(IPayEmployeeTemplateContainer paymentTemplate)
        {
            return PayRules.Journal(paymentTemplate.EmployeePaymentTemplate);
        }

        /// <summary>
        /// A pay of one period paid today.
        /// </summary>
        private static PayEmployeeTemplateContainerCompositeDto Composite(IEmployeePaymentTemplate template)
        {
            IPayEmployeeTemplateContainer container = ARLiveDynamicType<IPayEmployeeTemplateContainer>.NewOrderedInstance();
            container.EmployeePaymentTemplate = template;
            Wire.Set(container, nameof(container.PaymentDate), DateTime.Today);
            Wire.Set(container, nameof(container.PayPeriodStart), DateTime.Today);
            Wire.Set(container, nameof(container.PayPeriodEnd), DateTime.Today);
            Wire.Set(container, nameof(container.NumberOfPayPeriods), 1);
            return new PayEmployeeTemplateContainerCompositeDto { ObjectContainer = container };
        }
    }
}
