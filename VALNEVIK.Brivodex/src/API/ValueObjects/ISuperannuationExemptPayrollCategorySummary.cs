/*
 * Summary carrying only a read-only payroll category id, listed among allowable superannuation
 * exemptions.
 */
namespace VALNEVIK.Brivodex.API.ValueObjects
{
    public interface ISuperannuationExemptPayrollCategorySummary
    {
        int PayrollCategoryId { get; }
    }
}
