/*
 * Contract for sending typed requests through a named storage queue and handling the messages that
 * come back. Dequeue returns the request together with its message, so the caller can later delete
 * it or extend its visibility.
 */
using System;

using Microsoft.WindowsAzure.Storage.Queue;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public interface ICloudQueueProvider<TRequestType>
    {
        string QueueName { get; } 

        void EnqueueRequest(TRequestType request);
        void EnqueueRequest(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay);
        void EnqueueRequestAsJson(TRequestType request);
        void EnqueueRequestAsJson(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay);
        void EnqueueCloudQueueMessage(string content, TimeSpan messageTtl, TimeSpan? initialVisibilityDelay);
        
        Tuple<TRequestType, CloudQueueMessage> DequeueRequest(TimeSpan messageVisibilityTimeout);
        CloudQueueMessage DequeueCloudQueueMessage(TimeSpan messageVisibilityTimeout);
        
        /// <summary>
        /// Takes a message obtained from a dequeue call, since deletion uses its receipt.
        /// </summary>
        void DeleteMessage(CloudQueueMessage cloudQueueMessage);
        void UpdateVisibilityTimeout(CloudQueueMessage cloudQueueMessage, TimeSpan visibilityTimeout);
        void ClearQueue();
    }
}
