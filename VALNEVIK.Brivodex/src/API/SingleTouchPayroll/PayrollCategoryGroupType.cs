/*
 * Enumerates six payroll category groups, with default underlying values from 0 (Wages) to 5
 * (Tax).
 */
namespace VALNEVIK.Brivodex.API.SingleTouchPayroll
{
    public enum PayrollCategoryGroupType
    {
        Wages,
        Superannuation,
        Entitlement,
        Deduction,
        Expense,
        Tax
    }
}
