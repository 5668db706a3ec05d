using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentrePurchases : CommandCentreTab
    {
        public CommandCentrePurchases()
            : base(CommandCentreTabType.Purchases, 4)
        {
            CloudIconVisible = true;
        }
    }
}
