using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The accounts tab of the command centre: four tasks.
    /// </summary>
    public class CommandCentreAccounts : CommandCentreTab
    {
        public CommandCentreAccounts()
            : base(CommandCentreTabType.Accounts, 4)
        {
        }
    }
}
