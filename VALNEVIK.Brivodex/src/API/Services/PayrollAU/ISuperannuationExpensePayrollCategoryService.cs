/*
 * Declares the superannuation expense category service, which shares the superannuation reference
 * factories with the two deduction services. It adds two members: one returns the superannuation
 * guarantee categories and one updates rates in bulk.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface ISuperannuationExpensePayrollCategoryService : IBusinessObjectService<ISuperannuationExpensePayrollCategory>
    {
        ISuperannuationExpensePayrollCategory GetNewItem(int id);
        ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef();
        ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef();
        ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef();
        IEnumerable<ISuperannuationExemptPayrollCategorySummary> GetAllAllowableExemptions();
        IEnumerable<ISuperannuationExpensePayrollCategory> GetSuperannuationGuaranteeCategories();
        /// <summary>
        /// Takes an int-to-decimal map with one entry per payroll category, each pairing a category
        /// with the rate to apply.
        /// </summary>
        void UpdateSuperRatesForPayrollCategories(IDictionary<int, decimal> payrollCategoriesWithRates);
    }
}
