namespace VALNEVIK.Brivodex.UI.API.Enums
{
    public enum CommandCentreTabType
    {
        Accounts,
        Banking,
        Sales,
        TimeBilling,
        Purchases,
        Payroll,
        Inventory,
        CardFile
    }
}
