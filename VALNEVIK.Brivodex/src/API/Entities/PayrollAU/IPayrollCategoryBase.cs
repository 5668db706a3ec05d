/*
 * Base for payroll category aggregates, giving each a settable name.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IPayrollCategoryBase : IAggregateRoot
    {
        string Name { get; set; }
    }
}
