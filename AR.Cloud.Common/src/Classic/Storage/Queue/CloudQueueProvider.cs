/*
 * Moves requests through a storage queue by storing each serialized request in a blob named by a
 * new GUID in one fixed container, and enqueuing only that name. Dequeue reads a message, which
 * hides it for the visibility timeout, then fetches the named blob and deserializes it, in binary
 * or, when dequeueAsJson was set, through the JSON helper. The returned message must later go to
 * DeleteMessage, which removes both blob and message, or to UpdateVisibilityTimeout to keep it
 * hidden longer; otherwise it becomes visible again.
 */
using System;
using System.Diagnostics;

using AR.Cloud.Common.Classic.Storage.Blob;
using AR.Cloud.Common.Utility;

using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
using Microsoft.WindowsAzure.Storage.Queue;

using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public partial class CloudQueueProvider<TRequestType> : ICloudQueueProvider<TRequestType>
    {
        /// <summary>
        /// Default lifetime of an enqueued reference, longer than MessageVisibilityTimeout so that
        /// a message whose work fails comes back; the blob it points to is not given this lifetime.
        /// </summary>
        public static readonly TimeSpan MessageTtl = TimeSpan.FromDays(7);

        /// <summary>
        /// A dequeued message stays hidden for this long; if it is neither deleted nor extended in
        /// that time, another reader can receive it.
        /// </summary>
        public static readonly TimeSpan MessageVisibilityTimeout = TimeSpan.FromMinutes(10);

        private readonly CloudStorageAccount _cloudStorageAccount;

        private readonly CloudQueue _queueReference;
        private readonly CloudBlobContainer _cloudBlobContainer;
        private readonly bool _dequeueAsJson;

        public CloudQueueProvider(CloudStorageAccount cloudStorageAccount, string queueName, bool dequeueAsJson = false)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            if (cloudStorageAccount == null)
            {
                throw new ArgumentNullException("cloudStorageAccount");
            }

            if (string.IsNullOrEmpty(queueName))
            {
                throw new ArgumentException("queueName");
            }

            _dequeueAsJson = dequeueAsJson;
            _cloudStorageAccount = cloudStorageAccount;
            QueueName = queueName;

            var cloudQueueClient = _cloudStorageAccount.CreateCloudQueueClient();
            var cloudBlobClient = _cloudStorageAccount.CreateCloudBlobClient();
            // Every provider uses this one container whatever its queue name; the GUID blob names
            // keep the payloads apart.
            _cloudBlobContainer = cloudBlobClient.GetContainerReference("collab-services-blob-container");

            try
            {
                _cloudBlobContainer.CreateIfNotExists();
            }
            catch (Exception ex)
            {
                // exportSecrets false keeps account keys out of the logged text.
                var errorMessage = string.Format("Failed to create blob container '{0}' in cloud storage account '{1}'.", "collab-services-blob-container", cloudStorageAccount.ToString(exportSecrets: false));
                if (cloudStorageAccount == CloudStorageAccount.DevelopmentStorageAccount)
                {
                    errorMessage += " Is your DevStorage service running?";
                }

                LogManager.Logger.ErrorException(errorMessage, ex);
                throw;
            }

            _queueReference = cloudQueueClient.GetQueueReference(queueName);
            // Unlike the container step, a failure here propagates without being logged.
            _queueReference.CreateIfNotExists();

            stopwatch.Stop();
        }

        public string QueueName { get; private set; }

        public void EnqueueRequest(TRequestType request)
        {
            EnqueueRequest(request, MessageTtl, null);
        }

        public void EnqueueRequest(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay)
        {
            // default(TRequestType) is null for reference types, but for a value type its default,
            // such as 0 for int, is rejected too.
            if (Equals(request, default(TRequestType)))
            {
                throw new ArgumentNullException("request");
            }

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            var contentId = Guid.NewGuid().ToString();
            // Each request gets its own GUID-named blob, so two equal requests never overwrite
            // each other.
            var cloudBlockBlob = _cloudBlobContainer.GetBlockBlobReference(contentId);
            cloudBlockBlob.UploadByteArray(request.ToByteArray());
            // The blob is uploaded first so the message never names a blob that does not exist
            // yet; the message body is only the GUID string.
            EnqueueCloudQueueMessage(contentId, messageTimeToLive, initialVisibilityDelay);
            stopwatch.Stop();
        }

        public void EnqueueRequestAsJson(TRequestType request)
        {
            EnqueueRequestAsJson(request, MessageTtl, null);
        }

        public void EnqueueCloudQueueMessage(string content, TimeSpan messageTtl, TimeSpan? initialVisibilityDelay)
        {
            _queueReference.AddMessage(new CloudQueueMessage(content), messageTtl, initialVisibilityDelay);
        }

        public Tuple<TRequestType, CloudQueueMessage> DequeueRequest()
        {
            return DequeueRequest(MessageVisibilityTimeout);
        }

        public Tuple<TRequestType, CloudQueueMessage> DequeueRequest(TimeSpan messageVisibilityTimeout)
        {
            // The constructor flag picks the format for every dequeue through this method,
            // whichever enqueue method wrote the blob.
            if (_dequeueAsJson)
            {
                return DequeueRequestAsJson(messageVisibilityTimeout);
            }

            var receivedMessage = DequeueCloudQueueMessage(messageVisibilityTimeout);
            // Null means no message was visible; otherwise the message text is the blob name
            // written at enqueue.
            return receivedMessage == null
                ? null
                : new Tuple<TRequestType, CloudQueueMessage>(
                    _cloudBlobContainer.
                        GetBlockBlobReference(receivedMessage.AsString).
                        DownloadByteArray().
                        FromByteArray<TRequestType>(), receivedMessage);
        }

        public Tuple<TRequestType, CloudQueueMessage> DequeueRequestAsJson()
        {
            return DequeueRequestAsJson(MessageVisibilityTimeout);
        }

        public Tuple<TRequestType, CloudQueueMessage> DequeueRequestAsJson(TimeSpan messageVisibilityTimeout)
        {
            var receivedMessage = DequeueCloudQueueMessage(messageVisibilityTimeout);

            return receivedMessage == null
                ? null
                : new Tuple<TRequestType, CloudQueueMessage>(
                    GetDeserializedMessageFromBlobStorage<TRequestType>(_cloudBlobContainer.
                        GetBlockBlobReference(receivedMessage.AsString)), receivedMessage);
        }

        public CloudQueueMessage DequeueCloudQueueMessage(TimeSpan messageVisibilityTimeout)
        {
            return _queueReference.GetMessage(messageVisibilityTimeout);
        }

        public void DeleteMessage(CloudQueueMessage cloudQueueMessage)
        {
            // Fresh clients are built from the account for this call. The blob goes first with
            // DeleteIfExists, so a missing blob is not an error; the message delete needs the pop
            // receipt carried by the dequeued message.
            _cloudStorageAccount.CreateCloudBlobClient().GetContainerReference("collab-services-blob-container").GetBlockBlobReference(cloudQueueMessage.AsString).DeleteIfExists();
            _cloudStorageAccount.CreateCloudQueueClient().GetQueueReference(QueueName).DeleteMessage(cloudQueueMessage);
        }

        public void UpdateVisibilityTimeout(CloudQueueMessage cloudQueueMessage, TimeSpan visibilityTimeout)
        {
            // Only visibility changes; the message content stays as it was.
            _queueReference.UpdateMessage(cloudQueueMessage, visibilityTimeout, MessageUpdateFields.Visibility, null, null);
        }

        public void ClearQueue()
        {
            // Removes messages only; the blobs they named stay in the container.
            _queueReference.Clear();
        }
    }
}
