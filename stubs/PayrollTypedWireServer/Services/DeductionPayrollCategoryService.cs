// Stand-in for the payroll service's deduction payroll category operations.
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class DeductionPayrollCategoryService : EntityService<IDeductionPayrollCategory>, IDeductionPayrollCategoryTypedWireService
    {
        public DeductionPayrollCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            IValidationResult[] results;
            return new ValidationOutcomeDto { Success = Delete(itemToDelete, out results), ValidationResults = results };
        }

        public IDeductionCalculationBasisPayrollCategoryRef GetNewDeductionCalculationBasisPayrollCategoryRef()
        {
            return ARLiveDynamicType<IDeductionCalculationBasisPayrollCategoryRef>.NewOrderedInstance();
        }

        public IDeductionLimitPayrollCategoryRef GetNewDeductionLimitPayrollCategoryRef()
        {
            return ARLiveDynamicType<IDeductionLimitPayrollCategoryRef>.NewOrderedInstance();
        }
    }
}
