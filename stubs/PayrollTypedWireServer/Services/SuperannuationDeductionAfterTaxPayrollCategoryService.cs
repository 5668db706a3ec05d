// Stand-in for the payroll service's superannuation deduction after tax payroll category operations.
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionAfterTaxPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationDeductionAfterTaxPayrollCategoryService : SuperannuationCategoryService<ISuperannuationDeductionAfterTaxPayrollCategory>, ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService
    {
        public SuperannuationDeductionAfterTaxPayrollCategoryService(PayrollStore store)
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
