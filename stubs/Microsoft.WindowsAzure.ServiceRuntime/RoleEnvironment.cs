// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironment: the role host is described by the environment
// variables ROLE_DEPLOYMENT_ID, ROLE_NAME, ROLE_INSTANCE_ID and ROLE_SETTING_<name> (one per configuration setting).
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    using System;

    /// <summary>
    /// The role the process runs in. Available only when ROLE_DEPLOYMENT_ID is set; outside a role every member but
    /// IsAvailable throws, as the real runtime does.
    /// </summary>
    public static class RoleEnvironment
    {
        public static event EventHandler<RoleEnvironmentChangedEventArgs> Changed;

        public static bool IsAvailable
        {
            get { return !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("ROLE_DEPLOYMENT_ID")); }
        }

        public static string DeploymentId
        {
            get { return Read("ROLE_DEPLOYMENT_ID"); }
        }

        public static RoleInstance CurrentRoleInstance
        {
            get { return new RoleInstance(Read("ROLE_INSTANCE_ID"), new Role(Read("ROLE_NAME"))); }
        }

        public static string GetConfigurationSettingValue(string configurationSettingName)
        {
            return Read("ROLE_SETTING_" + configurationSettingName);
        }

        private static string Read(string variable)
        {
            if (!IsAvailable)
            {
                throw new InvalidOperationException("The role environment is not available.");
            }

            var value = Environment.GetEnvironmentVariable(variable);
            if (value == null)
            {
                throw new InvalidOperationException(variable + " is not set in the role environment.");
            }

            return value;
        }
    }
}
