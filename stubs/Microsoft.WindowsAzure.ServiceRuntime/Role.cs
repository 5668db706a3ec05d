// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.Role: a role of the cloud service, by name.
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public class Role
    {
        public Role(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
