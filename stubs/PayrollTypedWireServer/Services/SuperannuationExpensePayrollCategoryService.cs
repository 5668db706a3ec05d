// Stand-in for the payroll service's superannuation expense payroll category operations.
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationExpensePayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationExpensePayrollCategoryService : SuperannuationCategoryService<ISuperannuationExpensePayrollCategory>, ISuperannuationExpensePayrollCategoryTypedWireService
    {
        public SuperannuationExpensePayrollCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            IValidationResult[] results;
            return new ValidationOutcomeDto { Success = Delete(itemToDelete, out results), ValidationResults = results };
        }

        public ISuperannuationExpensePayrollCategory[] GetSuperannuationGuaranteeCategories()
        {
            return Store.All<ISuperannuationExpensePayrollCategory>().Where(c => c.IsSuperannuationGuarantee).ToArray();
        }

        /// <summary>
        /// Sets the rate of each category named; an unknown category fails the call before any rate changes.
        /// </summary>
        public void UpdateSuperRatesForPayrollCategories(Dictionary<int, decimal> payrollCategoriesWithRates)
        {
            Dictionary<int, ISuperannuationExpensePayrollCategory> categories = payrollCategoriesWithRates.Keys.ToDictionary(id => id, id => Store.Get<ISuperannuationExpensePayrollCategory>(id));
            int missing = categories.FirstOrDefault(c => c.Value == null).Key;
            if (missing != 0)
            {
                throw new KeyNotFoundException("Superannuation expense category " + missing + " does not exist.");
            }

            foreach (KeyValuePair<int, decimal> rate in payrollCategoriesWithRates)
            {
                categories[rate.Key].Rate = rate.Value;
            }
        }
    }
}
