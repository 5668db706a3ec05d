// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleInstance: the instance of the role this process runs as.
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public class RoleInstance
    {
        public RoleInstance(string id, Role role)
        {
            Id = id;
            Role = role;
        }

        public string Id { get; }

        public Role Role { get; }
    }
}
