using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The banking tab of the command centre: four tasks and the cloud icon.
    /// </summary>
    public class CommandCentreBanking : CommandCentreTab
    {
        public CommandCentreBanking()
            : base(CommandCentreTabType.Banking, 4)
        {
            CloudIconVisible = true;
        }
    }
}
