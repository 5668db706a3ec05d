/*
 * Summary carrying only a read-only payroll category id, listed among allowable entitlement
 * exemptions.
 */
namespace VALNEVIK.Brivodex.API.ValueObjects
{
    public interface IEntitlementExemptPayrollCategorySummary
    {
        int PayrollCategoryId { get; }
    }
}
