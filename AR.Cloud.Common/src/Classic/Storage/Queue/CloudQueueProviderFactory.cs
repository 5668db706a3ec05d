/*
 * Builds typed queue providers, resolving the storage account from a data-centre location code
 * through the inherited GetStorageAccount.
 */
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class CloudQueueProviderFactory<TRequestType> : CloudProviderFactory,
        ICloudQueueProviderFactory<TRequestType>
    {
        public CloudQueueProviderFactory(ICollaborationServicesConfiguration collaborationServicesConfiguration)
            : base(collaborationServicesConfiguration)
        {
        }

        public ICloudQueueProvider<TRequestType> Create(string dataCentreLocationCode, string cloudQueueName)
        {
            // Each call creates a new provider. The queue name is passed through unchanged, so
            // callers supply the full name, for example from CloudQueueNames.
            return new CloudQueueProvider<TRequestType>(GetStorageAccount(dataCentreLocationCode), cloudQueueName,
                false);
        }
    }
}
