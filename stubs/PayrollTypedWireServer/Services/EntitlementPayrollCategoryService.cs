// Stand-in for the payroll service's entitlement (leave) payroll category operations.
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class EntitlementPayrollCategoryService : EntityService<IEntitlementPayrollCategory>, IEntitlementPayrollCategoryTypedWireService
    {
        public EntitlementPayrollCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            IValidationResult[] results;
            return new ValidationOutcomeDto { Success = Delete(itemToDelete, out results), ValidationResults = results };
        }

        public IEntitlementCalculationBasisPayrollCategoryRef GetNewCalculationBasisPayrollCategoryRef()
        {
            return ARLiveDynamicType<IEntitlementCalculationBasisPayrollCategoryRef>.NewOrderedInstance();
        }

        public IEntitlementExemptPayrollCategoryRef GetNewExemptionPayrollCategoryRef()
        {
            IEntitlementExemptPayrollCategoryRef exempt = ARLiveDynamicType<IEntitlementExemptPayrollCategoryRef>.NewOrderedInstance();
            exempt.IsUserDefined = true;
            return exempt;
        }

        public IEntitlementExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            return Exemptions.FromWages<IEntitlementExemptPayrollCategorySummary>(Store);
        }
    }
}
