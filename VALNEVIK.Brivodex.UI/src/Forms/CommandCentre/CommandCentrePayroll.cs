using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentrePayroll : CommandCentreTab
    {
        public CommandCentrePayroll()
            : base(CommandCentreTabType.Payroll, 4, 3)
        {
        }
    }
}
