/*
 * Exempt category kinds for superannuation; only wages is defined.
 */
namespace VALNEVIK.Brivodex.API.Enums
{
    public enum SuperExemptPayrollCategoryType
    {
        Wages
    }
}
