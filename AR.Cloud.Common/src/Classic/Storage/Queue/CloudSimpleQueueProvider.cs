/*
 * Sends requests through a storage queue with the serialized request carried in the message body
 * itself, without blob storage. Enqueue writes binary with ToByteArray or JSON with ToJson, while
 * DequeueRequest picks the decoding from the isJson flag given to the constructor, so writers and
 * readers of one queue must use the matching format. The dequeued message is returned with the
 * request and must be deleted or extended before its visibility timeout ends.
 */
using System;
using System.Diagnostics;

using AR.Cloud.Common.Utility;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Queue;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

using Newtonsoft.Json;



namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class CloudSimpleQueueProvider<TRequestType> : ICloudQueueProvider<TRequestType>
    {

        private readonly CloudStorageAccount _cloudStorageAccount;
        /// <summary>
        /// Time to live used by the overloads that take none.
        /// </summary>
        private readonly TimeSpan _messageTtl;
        private readonly bool _isJson;
        private readonly CloudQueue _queueReference;

        public CloudSimpleQueueProvider(CloudStorageAccount cloudStorageAccount, string queueName, TimeSpan messageTtl, bool isJson)
        {
            var stopwatch = Stopwatch.StartNew();


            if (cloudStorageAccount == null)
            {
                throw new ArgumentNullException(nameof(cloudStorageAccount));
            }

            if (string.IsNullOrEmpty(queueName))
            {
                throw new ArgumentException(nameof(queueName));
            }

            _cloudStorageAccount = cloudStorageAccount;
            _messageTtl = messageTtl;
            _isJson = isJson;
            QueueName = queueName;

            var cloudQueueClient = _cloudStorageAccount.CreateCloudQueueClient();

            _queueReference = cloudQueueClient.GetQueueReference(queueName);
            // The queue is created during construction, so a failure here surfaces from the
            // constructor.
            _queueReference.CreateIfNotExists();

            stopwatch.Stop();
        }

        public string QueueName { get; }

        public void EnqueueRequest(TRequestType request)
        {
            EnqueueRequest(request, _messageTtl, null);
        }

        /// <summary>
        /// There is a hard limit of 8k characters here. 
        /// Exceeding this will cause message to be dropped.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="messageTimeToLive"></param>
        /// <param name="initialVisibilityDelay"></param>
        public void EnqueueRequest(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay)
        {
            // For a value type this also rejects its default, such as 0 for an int.
            if (Equals(default(TRequestType), request))
            {
                throw new ArgumentNullException("request");
            }

            // The byte array form is stored as the message body; DequeueRequest reads it back
            // through AsBytes when isJson is false.
            _queueReference.AddMessage(new CloudQueueMessage(request.ToByteArray()), messageTimeToLive,
                                       initialVisibilityDelay);
        }

        public void EnqueueRequestAsJson(TRequestType request)
        {
            EnqueueRequestAsJson(request, _messageTtl, null);
        }

        /// <summary>
        /// There is a hard limit of 8k characters here. 
        /// Exceeding this will cause message to be dropped.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="messageTimeToLive"></param>
        /// <param name="initialVisibilityDelay"></param>
        public void EnqueueRequestAsJson(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay)
        {
            if (Equals(default(TRequestType), request))
            {
                throw new ArgumentNullException("request");
            }

            _queueReference.AddMessage(new CloudQueueMessage(request.ToJson()), messageTimeToLive,
                                       initialVisibilityDelay);
        }

        public void EnqueueCloudQueueMessage(string content, TimeSpan messageTtl, TimeSpan? initialVisibilityDelay)
        {
            // The string is stored as given; DequeueRequest still decodes it according to the
            // isJson flag.
            _queueReference.AddMessage(new CloudQueueMessage(content), messageTtl,
                                       initialVisibilityDelay);
        }


        public Tuple<TRequestType, CloudQueueMessage> DequeueRequest(TimeSpan messageVisibilityTimeout)
        {
            var receivedMessage = DequeueCloudQueueMessage(messageVisibilityTimeout);
            // Null when the queue has no visible message. With isJson true the text is parsed by
            // JsonConvert; otherwise the bytes go to FromByteArray.
            return receivedMessage == null
                 ? null
                 : new Tuple<TRequestType, CloudQueueMessage>
                     (_isJson
                         ? JsonConvert.DeserializeObject<TRequestType>(receivedMessage.AsString)
                         : receivedMessage.AsBytes.FromByteArray<TRequestType>(), receivedMessage);
        }

        public CloudQueueMessage DequeueCloudQueueMessage(TimeSpan messageVisibilityTimeout)
        {
            return _queueReference.GetMessage(messageVisibilityTimeout);
        }

        public void DeleteMessage(CloudQueueMessage cloudQueueMessage)
        {
            // Builds a fresh client for the delete; the pop receipt from the dequeued message is
            // needed, and no blob is involved.
            _cloudStorageAccount.CreateCloudQueueClient().GetQueueReference(QueueName).DeleteMessage(cloudQueueMessage);
        }

        public void UpdateVisibilityTimeout(CloudQueueMessage cloudQueueMessage, TimeSpan visibilityTimeout)
        {
            // Only visibility changes, which extends how long the message stays hidden.
            _queueReference.UpdateMessage(cloudQueueMessage, visibilityTimeout, MessageUpdateFields.Visibility, null, null);
        }

        public void ClearQueue()
        {
            // Deletes every message in the queue.
            _queueReference.Clear();
        }
    }
}
