namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    /// <summary>
    /// The pay data of one employee handed to a pay run.
    /// </summary>
    public class EmployeePayRunData
    {
    }
}
