/*
 * Exempt category kinds for expenses; only wages is defined.
 */
namespace VALNEVIK.Brivodex.API.Enums
{
    public enum ExpenseExemptPayrollCategoryType
    {
        Wages
    }
}
