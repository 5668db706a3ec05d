/*
 * Which default account a setting holds: payroll cash, wages expense or withholdings payable.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public enum DefaultAccountSettingType
    {
        PayrollCashAccount,
        WagesExpenseAccount,
        WithholdingsPayableAccount
    }
}
