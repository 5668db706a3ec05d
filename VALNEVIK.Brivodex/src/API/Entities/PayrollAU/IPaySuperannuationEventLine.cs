/*
 * One superannuation payment line: an employee id and an amount.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IPaySuperannuationEventLine : IBusinessObject
    {
        int EmployeeId { get; set; }
        IAmount Amount { get; set; }
    }
}
