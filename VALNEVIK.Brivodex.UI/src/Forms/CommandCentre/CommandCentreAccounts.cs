namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentreAccounts : CommandCentreTab
    {
        public CommandCentreAccounts()
            : base("Accounts List", "Record Journal Entry", "Transaction Journal", "Send to Accountant")
        {
        }
    }
}
