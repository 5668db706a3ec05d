/*
 * Employee payroll detail view: the standard pay lines in a settable list, and the employee's
 * card, read-only.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IEmployeePayrollDetailProjection
    {
        IList<IEmployeePaymentTemplateLineBase> StandardPay { get; set; }
        ICard Employee { get; }
    }
}
