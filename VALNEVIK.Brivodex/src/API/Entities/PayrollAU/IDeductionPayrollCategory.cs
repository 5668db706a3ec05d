/*
 * A deduction payroll category pointing to a calculation basis category and a limit category, with
 * tax-exempt category references kept in a get-only list that callers change in place.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IDeductionPayrollCategory : IPayrollCategoryBase
    {
        IDeductionCalculationBasisPayrollCategoryRef CalculationBasisPayrollCategory { get; set; }
        IDeductionLimitPayrollCategoryRef LimitPayrollCategory { get; set; }
        IList<IDeductionExemptPayrollCategoryRef> ExemptTaxpayrollCategories { get; }
    }
}
