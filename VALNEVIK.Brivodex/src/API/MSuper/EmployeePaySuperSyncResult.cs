namespace VALNEVIK.Brivodex.API.MSuper
{
    /// <summary>
    /// The result of syncing one employee's registration with the super service.
    /// </summary>
    public class EmployeePaySuperSyncResult
    {
    }
}
