/*
 * Two payroll setup states: not set up, or set up.
 */
namespace VALNEVIK.Brivodex.API.Enums
{
    public enum PayrollSetupStatus
    {
        NotSetUp,
        SetUp
    }
}
