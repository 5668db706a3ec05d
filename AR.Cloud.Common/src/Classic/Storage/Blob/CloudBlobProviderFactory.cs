/*
 * Builds a new CloudBlobProvider for each data-centre location code, using the storage account
 * that the base CloudProviderFactory resolves from configured connection strings.
 */
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace AR.Cloud.Common.Classic.Storage.Blob
{
    public class CloudBlobProviderFactory : CloudProviderFactory, ICloudBlobProviderFactory
    {
        public CloudBlobProviderFactory(ICollaborationServicesConfiguration collaborationServicesConfiguration) : base(collaborationServicesConfiguration)
        {
        }

        public ICloudBlobProvider Create(string dataCentreLocationCode)
        {
            return new CloudBlobProvider(GetStorageAccount(dataCentreLocationCode));
        }
    }
}
