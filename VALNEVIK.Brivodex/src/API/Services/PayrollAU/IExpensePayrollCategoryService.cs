/*
 * Declares the service contract for expense payroll categories. Beyond the inherited
 * business-object operations, it looks up a category by string identifier, creates a new item from
 * a gross wages category id, hands out blank calculation-basis, limit and exempt references, and
 * lists the allowable exemption summaries.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IExpensePayrollCategoryService : IBusinessObjectService<IExpensePayrollCategory>
    {
        IExpensePayrollCategory GetCategoryByIdentifier(string identifier);
        IExpensePayrollCategory GetNewItem(int grossWagesPayrollCategoryId);
        IExpenseCalculationBasisPayrollCategoryRef GetNewExpenseCalculationBasisPayrollCategoryRef();
        IExpenseLimitPayrollCategoryRef GetNewExpenseLimitPayrollCategoryRef();
        IExpenseExemptPayrollCategoryRef GetNewExpenseExemptPayrollCategoryRef();
        IEnumerable<IExpenseExemptPayrollCategorySummary> GetAllAllowableExemptions();
    }
}
