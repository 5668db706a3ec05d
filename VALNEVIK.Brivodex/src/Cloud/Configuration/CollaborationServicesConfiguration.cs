namespace VALNEVIK.Brivodex.Cloud.Configuration
{
    using System;
    using System.Globalization;

    /// <summary>
    /// The cloud services' settings of the same names, read through <see cref="CloudConfiguration"/>.
    /// </summary>
    public class CollaborationServicesConfiguration : ICollaborationServicesConfiguration
    {
        public string StorageAccountConnectionStrings
        {
            get { return CloudConfiguration.GetSetting("StorageAccountConnectionStrings"); }
        }

        /// <summary>
        /// The time of day (Australian Eastern time) at which the IIS application pools recycle.
        /// </summary>
        public TimeSpan IisRecycleTime
        {
            get { return TimeSpan.Parse(CloudConfiguration.GetSetting("IisRecycleTime"), CultureInfo.InvariantCulture); }
        }

        public string TrustedIssuerStorageConnectionString
        {
            get { return CloudConfiguration.GetSetting("TrustedIssuerStorageConnectionString"); }
        }
    }
}
