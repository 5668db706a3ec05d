/*
 * Processes employee payments from a container into a result of summaries and validation results.
 * It also sends all pay events through its own container and result types, lists unsent pay
 * events, and validates pay run data.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IProcessEmployeePaymentsContainerService : IObjectContainerBusinessService<IProcessEmployeePaymentsContainer>, IObjectContainerProcessService<IProcessEmployeePaymentsContainer>, IObjectContainerService<IProcessEmployeePaymentsContainer>
    {
        IProcessEmployeePaymentsContainerResult ProcessEmployeePayments(IProcessEmployeePaymentsContainer container);
        ISendAllPayEventsContainerResult ProcessSendAllPayEvents(ISendAllPayEventsContainer container);
        IEnumerable<IEmployeePayEvent> GetUnsentPayEvents();
        ISingleTouchPayrollDataValidationResult ProcessPayRunDataValidation(IProcessEmployeePaymentsContainer container);
    }
}
