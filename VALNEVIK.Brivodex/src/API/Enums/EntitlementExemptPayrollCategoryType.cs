/*
 * Exempt category kinds for entitlements; only wages is defined.
 */
namespace VALNEVIK.Brivodex.API.Enums
{
    public enum EntitlementExemptPayrollCategoryType
    {
        Wages
    }
}
