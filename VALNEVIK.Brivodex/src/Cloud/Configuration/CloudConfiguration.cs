namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;
    using System.Configuration;

    using Microsoft.WindowsAzure.ServiceRuntime;

    /// <summary>
    /// Settings of the cloud services: from the role configuration when running in a role, else from the app
    /// settings.
    /// </summary>
    public static class CloudConfiguration
    {
        public static CollaborationServicesConfiguration Configuration { get; } = new CollaborationServicesConfiguration();

        /// <summary>
        /// The queue name of this environment: the setting "QueueNamePrefix" followed by the postfix.
        /// </summary>
        public static string AddQueueNamePrefix(string postfix)
        {
            return GetSetting("QueueNamePrefix") + postfix;
        }

        internal static string GetSetting(string name)
        {
            var value = RoleEnvironment.IsAvailable ? RoleEnvironment.GetConfigurationSettingValue(name) : ConfigurationManager.AppSettings[name];
            if (value == null)
            {
                throw new InvalidOperationException("The cloud setting '" + name + "' is not set.");
            }

            return value;
        }
    }
}
