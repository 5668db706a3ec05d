/*
 * Adds two operations to the standard container contracts. One updates an employee's pay method
 * together with template allocations keyed by int. The other builds the journal transaction for a
 * given template container.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IPayEmployeeTemplateContainerService : IObjectContainerBusinessService<IPayEmployeeTemplateContainer>, IObjectContainerProcessService<IPayEmployeeTemplateContainer>, IObjectContainerService<IPayEmployeeTemplateContainer>
    {
        void UpdateEmployeePaymentDetails(int employeeId, PayMethod payMethod, IDictionary<int, IEmployeePaymentTemplateAllocation> employeePaymentTemplateAllocations);
        IJournalTransaction GetEmployeePaymentJournalTransaction(IPayEmployeeTemplateContainer paymentTemplate);
    }
}
