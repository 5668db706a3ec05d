using System.Configuration;

namespace AR.Common.Configuration
{
    /// <summary>
    /// Custom Configuration Section Handler for Cloud Client Service Endpoint URLs.
    /// </summary>
    public class CloudClientConfigurationSection : ConfigurationSection, ICloudClientConfiguration
    {
        /// <summary>
        /// Gets the name of the Configuration Section Property - in case it's being sourced from some altenate.
        /// </summary>
        public const string ConfigurationSectionPropertyName = "cloudClient";

        // These properties are internal as they require initialisation by
        // the VersionIndependentDirectory if they have addenda e.g. https://services.example/brivodex/findplanHttp/provider
        // (The availabilityService needs an added path for version independents).
        // By default, the configuration service does not support updating / initialization at load so
        // access to any getter properties in the configuration file must always be locked by internal and only
        // accessed through initialising classes - e.g. the VersioIndependentDirectory.

        // Default services
        private const string BrivodexServicesUrlPropertyName = "brivodexServicesUrl";

        // This used to be the UQAvailabilityPortUrl
        private const string CollaborationServicesUrlPropertyName = "collaborationServicesUrl";

        private const string CompanyFileIdentityProviderUrlPropertyName = "companyFileIdentityProviderUrl";

        // replaces the UQMobileServicePortUrl
        /// <summary>
        /// ValneVik Identity Provider Url Property Name.
        /// </summary>
        public const string ValnevikIdentityProviderUrlPropertyName = "valnevikIdentityProviderUrl";

        private const string CreateCompanyFileTimeoutSecondsPropertyName = "createCompanyFileTimeoutSeconds";
        private const string CreateCompanyFileFromUploadedTimeoutSecondsPropertyName = "createCompanyFileFromUploadedTimeoutSeconds";
        private const string ProvisionCloudFileMaxPollTimeSecondsPropertyName = "provisionCloudFileMaxPollTimeSeconds";
        private const string RestoreCompanyFileTimeoutSecondsPropertyName = "restoreCompanyFileTimeoutSeconds";
        private const string RestoreCompanyFilePollFrequencySecondsPropertyName = "restoreCompanyFilePollFrequencySeconds";

        private static readonly object ConfigurationLoadLockObj = new object();

        // hide ctor
        private CloudClientConfigurationSection()
        {
        }

        /// <summary>
        /// Gets the singleton instance of the CloudClientService configuration file contents section.
        /// This object may not be instatiated without using this property, because it is treated as a singleton.
        /// </summary>
        public static ICloudClientConfiguration Configuration
        {
            get
            {
                // This is double-checked locking. The outer test skips the lock once loaded, and
                // the inner test stops two threads from both loading.
                if (_current == null)
                {
                    lock (ConfigurationLoadLockObj)
                    {
                        if (_current == null)
                        {
                            // GetSection caches the section. A missing "cloudClient" section gives
                            // null, and this getter then keeps retrying on every read.
                            _current = (CloudClientConfigurationSection)ConfigurationManager.GetSection(ConfigurationSectionPropertyName);
                        }
                    }
                }

                return _current;
            }
        }

        private static ICloudClientConfiguration _current;

        /// <summary>
        /// Force a reload.
        /// </summary>
        public static void ReloadConfiguration()
        {
            lock (ConfigurationLoadLockObj)
            {
                // The section is refreshed from the file and the cached reference is cleared. The
                // next read of Configuration fetches the section again.
                ConfigurationManager.RefreshSection(ConfigurationSectionPropertyName);
                _current = null;
            }
        }

        /// <summary>
        /// Gets the Brivodex Services url.
        /// </summary>
        [ConfigurationProperty(BrivodexServicesUrlPropertyName)]
        internal string BrivodexServicesUrl => (string)this[BrivodexServicesUrlPropertyName];

        /// <summary>
        /// Gets the Collaboration Services url.
        /// </summary>
        [ConfigurationProperty(CollaborationServicesUrlPropertyName, IsRequired = true)]
        internal string CollaborationServicesUrl => (string)this[CollaborationServicesUrlPropertyName];

        /// <summary>
        /// Gets the CompanyFile Identity Provider Url.
        /// </summary>
        [ConfigurationProperty(CompanyFileIdentityProviderUrlPropertyName)]
        internal string CompanyFileIdentityProviderUrl => (string)this[CompanyFileIdentityProviderUrlPropertyName];

        /// <summary>
        /// Gets the ValneVik Identity Provider Url.
        /// </summary>
        [ConfigurationProperty(ValnevikIdentityProviderUrlPropertyName, IsRequired = true)]
        internal string ValnevikIdentityProviderUrl => (string)this[ValnevikIdentityProviderUrlPropertyName];

        /// <summary>
        /// Gets the time in which Cloud services must return a Company File response to the
        /// ArlDataServiceClient.CreateCompanyFileAsync method before timing out.
        /// </summary>
        [ConfigurationProperty(CreateCompanyFileTimeoutSecondsPropertyName, IsRequired = false, DefaultValue = 5 * 60)]
        public int CreateCompanyFileTimeoutSeconds => (int)this[CreateCompanyFileTimeoutSecondsPropertyName];

        /// <summary>
        /// Gets the time in which Cloud services must return a Company File response to the
        /// CloudDataServiceClient.RestoreCompanyFile method before timing out.
        /// </summary>
        [ConfigurationProperty(RestoreCompanyFileTimeoutSecondsPropertyName, IsRequired = false, DefaultValue = 60 * 60)]
        public int RestoreCompanyFileTimeoutSeconds => (int)this[RestoreCompanyFileTimeoutSecondsPropertyName];

        /// <summary>
        /// Gets the poll frequency in seconds polled for restore company file complete on the client.
        /// </summary>
        [ConfigurationProperty(RestoreCompanyFilePollFrequencySecondsPropertyName, IsRequired = false, DefaultValue = 5)]
        public int RestoreCompanyFilePollFrequencySeconds => (int)this[RestoreCompanyFilePollFrequencySecondsPropertyName];

        /// <summary>
        /// Gets the time in which Cloud services must return a Company File response to the
        /// ArlDataServiceClient.CreateCompanyFileFromUploadedAsync method before timing out.
        /// The timeout is set to 3 hours.
        /// </summary>
        [ConfigurationProperty(CreateCompanyFileFromUploadedTimeoutSecondsPropertyName, IsRequired = false, DefaultValue = 3 * 60 * 60)]
        public int CreateCompanyFileFromUploadedTimeoutSeconds => (int)this[CreateCompanyFileFromUploadedTimeoutSecondsPropertyName];

        /// <summary>
        /// Gets the time in which Cloud services must return a Company File response to the
        /// Arl3DataServiceClient.ProvisionCloudFileAsync method before timing out.
        /// </summary>
        [ConfigurationProperty(ProvisionCloudFileMaxPollTimeSecondsPropertyName, IsRequired = false, DefaultValue = 3 * 60 * 60)]
        public int ProvisionCloudFileMaxPollTimeSeconds => (int)this[ProvisionCloudFileMaxPollTimeSecondsPropertyName];

        /// <summary>
        /// The interface members map onto the internal properties, so code outside this assembly
        /// reads the URLs only through ICloudClientConfiguration.
        /// </summary>
        int ICloudClientConfiguration.ProvisionCloudFileMaxPollTimeSeconds => ProvisionCloudFileMaxPollTimeSeconds;

        int ICloudClientConfiguration.CreateCompanyFileFromUploadedTimeoutSeconds => CreateCompanyFileFromUploadedTimeoutSeconds;

        string ICloudClientConfiguration.BrivodexServicesUrl => BrivodexServicesUrl;

        string ICloudClientConfiguration.CollaborationServicesUrl => CollaborationServicesUrl;

        string ICloudClientConfiguration.CompanyFileIdentityProviderUrl => CompanyFileIdentityProviderUrl;

        string ICloudClientConfiguration.ValnevikIdentityProviderUrl => ValnevikIdentityProviderUrl;
    }
}
