using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentreBanking : CommandCentreTab
    {
        public CommandCentreBanking()
            : base(CommandCentreTabType.Banking, 4)
        {
            CloudIconVisible = true;
        }
    }
}
