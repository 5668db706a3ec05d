/*
 * Exempt category kinds for deductions; only tax is defined.
 */
namespace VALNEVIK.Brivodex.API.Enums
{
    public enum DeductionExemptPayrollCategoryType
    {
        Tax
    }
}
