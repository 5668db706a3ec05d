namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The accounts tab of New Zealand company files.
    /// </summary>
    public class CommandCentreAccounts_NZ : CommandCentreTab
    {
        public CommandCentreAccounts_NZ()
            : base("Accounts List", "Record Journal Entry", "GST Return", "Transaction Journal")
        {
        }
    }
}
