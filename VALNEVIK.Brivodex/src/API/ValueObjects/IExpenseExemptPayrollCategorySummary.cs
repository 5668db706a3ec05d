/*
 * Summary carrying only a read-only payroll category id, listed among allowable expense
 * exemptions.
 */
namespace VALNEVIK.Brivodex.API.ValueObjects
{
    public interface IExpenseExemptPayrollCategorySummary
    {
        int PayrollCategoryId { get; }
    }
}
