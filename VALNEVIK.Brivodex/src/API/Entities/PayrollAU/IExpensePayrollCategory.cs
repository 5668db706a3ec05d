/*
 * An expense payroll category referring to a calculation basis and a limit category, with exempt
 * wages category references in a get-only list.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IExpensePayrollCategory : IPayrollCategoryBase
    {
        IExpenseCalculationBasisPayrollCategoryRef CalculationBasisPayrollCategory { get; set; }
        IExpenseLimitPayrollCategoryRef LimitPayrollCategory { get; set; }
        IList<IExpenseExemptPayrollCategoryRef> ExemptWagesPayrollCategories { get; }
    }
}
