// Stand-in for the payroll service's superannuation deduction before tax payroll category operations.
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationDeductionBeforeTaxPayrollCategoryService : SuperannuationCategoryService<ISuperannuationDeductionBeforeTaxPayrollCategory>, ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService
    {
        public SuperannuationDeductionBeforeTaxPayrollCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            IValidationResult[] results;
            return new ValidationOutcomeDto { Success = Delete(itemToDelete, out results), ValidationResults = results };
        }
    }
}
