/*
 * An employee pay event business object linked to a pay run by id.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePayEvent : IBusinessObject
    {
        int PayRunId { get; set; }
    }
}
