using System;

using AR.Cloud.Common.Utility;

using Microsoft.WindowsAzure.Storage.Blob;

using Newtonsoft.Json;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    /// <summary>
    /// JSON payloads: the request is stored in its blob as JSON text, and the queue message carries the blob name.
    /// </summary>
    public partial class CloudQueueProvider<TRequestType>
    {
        public void EnqueueRequestAsJson(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay)
        {
            if (Equals(request, default(TRequestType)))
            {
                throw new ArgumentNullException("request");
            }

            var contentId = Guid.NewGuid().ToString();
            _cloudBlobContainer.GetBlockBlobReference(contentId).UploadText(request.ToJson());
            EnqueueCloudQueueMessage(contentId, messageTimeToLive, initialVisibilityDelay);
        }

        private static T GetDeserializedMessageFromBlobStorage<T>(CloudBlockBlob cloudBlockBlob)
        {
            return JsonConvert.DeserializeObject<T>(cloudBlockBlob.DownloadText());
        }
    }
}
