/*
 * Resolves the storage account for a data centre and creates a named cloud queue in that data
 * centre.
 */
namespace AR.Cloud.Common.Classic.Storage
{
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Queue;

	public interface ICloudProviderFactory
	{
		CloudStorageAccount GetStorageAccount(string dataCentreLocation);
		CloudQueue CreateCloudQueue(string dataCentreLocationCode, string cloudQueueName);
	}
}
