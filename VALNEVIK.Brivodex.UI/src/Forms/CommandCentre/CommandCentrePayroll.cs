using VALNEVIK.Brivodex.UI.API.Enums;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The payroll tab of the command centre: four tasks, the last one disabled.
    /// </summary>
    public class CommandCentrePayroll : CommandCentreTab
    {
        public CommandCentrePayroll()
            : base(CommandCentreTabType.Payroll, 4, 3)
        {
        }
    }
}
