/*
 * Shared base of the superannuation categories: a calculation basis reference, a limit category
 * reference, and exempt category references in a get-only list that is edited in place.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface ISuperannuationPayrollCategory : IPayrollCategoryBase
    {
        ISuperannuationCalculationBasisPayrollCategoryRef CalculationBasisPayrollCategory { get; set; }
        ISuperannuationLimitPayrollCategoryRef LimitPayrollCategory { get; set; }
        IList<ISuperannuationExemptPayrollCategoryRef> ExemptPayrollCategories { get; }
    }
}
