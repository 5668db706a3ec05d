namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentreBanking : CommandCentreTab
    {
        public CommandCentreBanking()
            : base("Spend Money", "Receive Money", "Bank Register", "Reconcile Accounts")
        {
            CloudIconVisible = true;
        }
    }
}
