// Stand-in for the payroll service's operations shared by the superannuation payroll categories
// (expense, deduction before tax, deduction after tax).
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;

namespace PayrollTypedWireServer.Services
{
    public abstract class SuperannuationCategoryService<T> : EntityService<T> where T : class, ISuperannuationPayrollCategory
    {
        protected SuperannuationCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef()
        {
            return ARLiveDynamicType<ISuperannuationCalculationBasisPayrollCategoryRef>.NewOrderedInstance();
        }

        public ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef()
        {
            return ARLiveDynamicType<ISuperannuationLimitPayrollCategoryRef>.NewOrderedInstance();
        }

        public ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef()
        {
            ISuperannuationExemptPayrollCategoryRef exempt = ARLiveDynamicType<ISuperannuationExemptPayrollCategoryRef>.NewOrderedInstance();
            exempt.IsUserDefined = true;
            return exempt;
        }

        public ISuperannuationExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            return Exemptions.FromWages<ISuperannuationExemptPayrollCategorySummary>(Store);
        }
    }
}
