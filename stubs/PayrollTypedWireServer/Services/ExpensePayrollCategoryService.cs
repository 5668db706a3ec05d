// Stand-in for the payroll service's expense payroll category operations.
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class ExpensePayrollCategoryService : EntityService<IExpensePayrollCategory>, IExpensePayrollCategoryTypedWireService
    {
        public ExpensePayrollCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            IValidationResult[] results;
            return new ValidationOutcomeDto { Success = Delete(itemToDelete, out results), ValidationResults = results };
        }

        public IExpenseCalculationBasisPayrollCategoryRef GetNewExpenseCalculationBasisPayrollCategoryRef()
        {
            return ARLiveDynamicType<IExpenseCalculationBasisPayrollCategoryRef>.NewOrderedInstance();
        }

        public IExpenseLimitPayrollCategoryRef GetNewExpenseLimitPayrollCategoryRef()
        {
            return ARLiveDynamicType<IExpenseLimitPayrollCategoryRef>.NewOrderedInstance();
        }

        public IExpenseExemptPayrollCategoryRef GetNewExpenseExemptPayrollCategoryRef()
        {
            IExpenseExemptPayrollCategoryRef exempt = ARLiveDynamicType<IExpenseExemptPayrollCategoryRef>.NewOrderedInstance();
            exempt.IsUserDefined = true;
            return exempt;
        }

        public IExpenseExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            return Exemptions.FromWages<IExpenseExemptPayrollCategorySummary>(Store);
        }
    }
}
