/*
 * Declares the WCF contract for employee payments and pay events. Two operations each take a
 * container and return a matching result interface, one lists unsent IEmployeePayEvent items, and
 * one validates pay-run data using the same container type that ProcessEmployeePayments takes.
 */
using System.ServiceModel;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    [ServiceContract(Namespace = "https://valnevik.com/services/process-employee-payments/2026", Name = "IProcessEmployeePaymentsContainerService")]
    [ServiceKnownType(nameof(ProcessEmployeePaymentsWireKnownTypes.GetKnownTypes), typeof(ProcessEmployeePaymentsWireKnownTypes))]
    public interface IProcessEmployeePaymentsTypedWireService
    {
        [OperationContract(Name = "ProcessEmployeePayments(IProcessEmployeePaymentsContainer)")]
        IProcessEmployeePaymentsContainerResult ProcessEmployeePayments(IProcessEmployeePaymentsContainer container);

        [OperationContract(Name = "ProcessSendAllPayEvents(ISendAllPayEventsContainer)")]
        ISendAllPayEventsContainerResult ProcessSendAllPayEvents(ISendAllPayEventsContainer container);

        [OperationContract(Name = "GetUnsentPayEvents()")]
        IEmployeePayEvent[] GetUnsentPayEvents();

        /// <summary>
        /// Takes the same IProcessEmployeePaymentsContainer type as ProcessEmployeePayments, so one
        /// container instance can be passed to both operations.
        /// </summary>
        [OperationContract(Name = "ProcessPayRunDataValidation(IProcessEmployeePaymentsContainer)")]
        ISingleTouchPayrollDataValidationResult ProcessPayRunDataValidation(IProcessEmployeePaymentsContainer container);
    }
}
