/*
 * Contract for a blocking receive loop that hands each request and its message to a callback, with
 * stop and message deletion.
 */
using System;

using Microsoft.WindowsAzure.Storage.Queue;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public interface ICloudQueueReader<out TRequestType>
    {
        void Receive(Action<Tuple<TRequestType, CloudQueueMessage>> doWork);
        void Stop();
        void DeleteMessage(CloudQueueMessage cloudQueueMessage);
    }
}
