/*
 * Extends the after-tax superannuation deduction service with no added members.
 */
namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntSuperannuationDeductionAfterTaxPayrollCategoryService : ISuperannuationDeductionAfterTaxPayrollCategoryService
    {
    }
}
