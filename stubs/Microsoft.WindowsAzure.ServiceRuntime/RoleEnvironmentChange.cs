// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironmentChange: one change the role host reports.
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public abstract class RoleEnvironmentChange
    {
    }
}
