/*
 * Base of the template line interfaces, naming each line's payroll category by integer id.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IEmployeePaymentTemplateLineBase : IBusinessObject, IDomainObject
    {
        int PayrollCategoryId { get; set; }
    }
}
