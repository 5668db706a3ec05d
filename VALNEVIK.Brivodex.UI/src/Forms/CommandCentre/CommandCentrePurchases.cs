using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The purchases tab of the command centre: four tasks and the cloud icon.
    /// </summary>
    public class CommandCentrePurchases : CommandCentreTab
    {
        public CommandCentrePurchases()
            : base(CommandCentreTabType.Purchases, 4)
        {
            CloudIconVisible = true;
        }
    }
}
