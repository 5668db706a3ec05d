/*
 * Publishes typed messages to a storage queue by turning each message into a string with a
 * caller-supplied serializer and adding it as one queue message.
 */
using System;
using Microsoft.WindowsAzure.Storage.Queue;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class CloudQueuePublisher<TMessageType> : IQueuePublisher<TMessageType>
    {
        private readonly CloudQueue _queue;
        private readonly Func<TMessageType, string> _messageSerializerFunc;

        public CloudQueuePublisher(CloudQueue queue, Func<TMessageType, string> messageSerializerFunc)
        {
            // Both dependencies are checked here, so EnqueueMessage can use them without null
            // checks.
            if(queue == null)
            {
                throw new ArgumentNullException("queue");
            }
            if(messageSerializerFunc == null)
            {
                throw new ArgumentNullException("messageSerializerFunc");
            }

            _queue = queue;
            _messageSerializerFunc = messageSerializerFunc;
        }

        public void EnqueueMessage(TMessageType message)
        {
            // The message is handed to the serializer as-is, so how a null message is handled
            // depends on that function.
            var serializedMessage = _messageSerializerFunc(message);

            // AddMessage is the synchronous call, so this returns only after the storage request
            // completes or throws.
            _queue.AddMessage(new CloudQueueMessage(serializedMessage));
        }
    }
}
