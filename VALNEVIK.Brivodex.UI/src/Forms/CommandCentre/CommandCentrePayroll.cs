namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    public class CommandCentrePayroll : CommandCentreTab
    {
        public CommandCentrePayroll()
            : base("Enter Timesheet", "Process Payroll", "Pay Liabilities", "Payroll Reporting")
        {
        }
    }
}
