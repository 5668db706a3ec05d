namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentrePurchases : CommandCentreTab
    {
        public CommandCentrePurchases()
            : base("Enter Purchases", "Purchases Register", "Pay Bills", "Print/Email Purchases")
        {
            CloudIconVisible = true;
        }
    }
}
