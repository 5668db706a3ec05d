// Stand-in for Microsoft.WindowsAzure.ServiceRuntime.RoleEnvironmentConfigurationSettingChange: a changed setting.
namespace Microsoft.WindowsAzure.ServiceRuntime
{
    public class RoleEnvironmentConfigurationSettingChange : RoleEnvironmentChange
    {
        /// <summary>
        /// Public here, unlike the SDK's internal constructor.
        /// </summary>
        public RoleEnvironmentConfigurationSettingChange(string configurationSettingName)
        {
            ConfigurationSettingName = configurationSettingName;
        }

        public string ConfigurationSettingName { get; }
    }
}
