using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The accounts tab of New Zealand company files.
    /// </summary>
    public class CommandCentreAccounts_NZ : CommandCentreTab
    {
        public CommandCentreAccounts_NZ()
            : base(CommandCentreTabType.Accounts, 4)
        {
        }
    }
}
