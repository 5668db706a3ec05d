/*
 * Contract for obtaining a storage queue reference by connection string and queue name, with a
 * creation timeout in milliseconds.
 */
using Microsoft.WindowsAzure.Storage.Queue;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public interface ICloudQueueFactory
    {
        CloudQueue Create(string storageAccountConnectionString, string queueName, int queueCreateTimeoutMilliseconds = 10000);
    }
}
