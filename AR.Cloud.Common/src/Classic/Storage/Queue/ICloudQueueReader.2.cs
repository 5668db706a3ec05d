/*
 * Defines a reader that passes each dequeued request and its message to a callback, can be
 * stopped, and deletes messages once they are handled.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    using System;

    using Microsoft.WindowsAzure.Storage.Queue;

    public interface ICloudQueueReader<TRequestType>
	{
		void Receive(Action<Tuple<TRequestType, CloudQueueMessage>> doWork);
		void Stop();
		void DeleteMessage(CloudQueueMessage cloudQueueMessage);
	}
}
