namespace AR.Common.Configuration
{
    /// <summary>
    ///     Provides configuration for consumers of the unified cloud client.
    /// </summary>
    public interface ICloudClientConfiguration
    {
        /// <summary>
        ///     Gets the URL of the Brivodex network services.
        /// </summary>
        string BrivodexServicesUrl { get; }
        
        /// <summary>
        ///     Gets the URL of the Collaboration and Notification services.
        /// </summary>
        string CollaborationServicesUrl { get; }

        /// <summary>
        ///     Gets the URL of the Company file identity provider.
        /// </summary>
        string CompanyFileIdentityProviderUrl { get; }

        /// <summary>
        ///     Gets the URL of the VALNEVIK identity provider.
        /// </summary>
        string ValnevikIdentityProviderUrl { get; }
                
        /// <summary>
        ///     Gets the duration in seconds that the client should wait for the provisioning of a company file to complete before aborting.
        /// </summary>  
        int CreateCompanyFileTimeoutSeconds { get; }

        /// <summary>
        ///     Gets the duration in seconds that the client should wait for creation of a company file from an uploaded backup to complete before aborting.
        /// </summary>
        int CreateCompanyFileFromUploadedTimeoutSeconds { get; }
                
        /// <summary>
        ///     Gets the maximum time in seconds that the client will poll for a job to complete.
        /// </summary>
        int ProvisionCloudFileMaxPollTimeSeconds { get; }

        /// <summary>
        ///     Gets the time in seconds for a restore of a company file to succeed.
        /// </summary>
        int RestoreCompanyFileTimeoutSeconds { get; }

        /// <summary>
        ///     Gets the frequency in seconds at which the client will poll for the status of a restore.
        /// </summary>
        int RestoreCompanyFilePollFrequencySeconds { get; }
    }
}
