/*
 * Creates a cloud queue from a storage connection string and a queue name, with a timeout in
 * seconds for creating it.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    using Microsoft.WindowsAzure.Storage;
    using Microsoft.WindowsAzure.Storage.Queue;

	public interface ICloudQueueFactory
	{
		CloudQueue Create(string storageAccountConnectionString, string queueName, int queueCreateTimeoutSeconds);
	}
}
