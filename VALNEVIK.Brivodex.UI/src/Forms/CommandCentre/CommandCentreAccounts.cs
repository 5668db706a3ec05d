using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentreAccounts : CommandCentreTab
    {
        public CommandCentreAccounts()
            : base(CommandCentreTabType.Accounts, 4)
        {
        }
    }
}
