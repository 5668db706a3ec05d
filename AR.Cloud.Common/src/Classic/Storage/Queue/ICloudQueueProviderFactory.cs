/*
 * Declares a factory that builds a typed queue provider for a data centre and queue name, and the
 * provider itself. The provider enqueues requests, in plain or JSON form and with an optional
 * lifetime and visibility delay. It also dequeues, deletes, extends and clears messages.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    using System;

    using Microsoft.WindowsAzure.Storage.Queue;

    public interface ICloudQueueProviderFactory<TRequestType>
	{
		ICloudQueueProvider<TRequestType> Create(string dataCentreLocationCode, string cloudQueueName);

	}

	public interface ICloudQueueProvider<TRequestType>
	{
		void EnqueueRequest(TRequestType request);
		void EnqueueRequestAsJson(TRequestType request);
		/// <summary>
		/// initialVisibilityDelay is nullable, so null means no delay was asked for, while
		/// messageTimeToLive must always be given.
		/// </summary>
		void EnqueueRequest(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay);
		void EnqueueRequestAsJson(TRequestType request, TimeSpan messageTimeToLive, TimeSpan? initialVisibilityDelay);

		/// <summary>
		/// Returns the typed request together with its raw CloudQueueMessage, and the caller needs
		/// that message later for DeleteMessage or UpdateVisibilityTimeout.
		/// </summary>
		Tuple<TRequestType, CloudQueueMessage> DequeueRequest(TimeSpan messageVisibilityTimeout);
		void DeleteMessage(CloudQueueMessage cloudQueueMessage);
		void UpdateVisibilityTimeout(CloudQueueMessage cloudQueueMessage, TimeSpan visibilityTimeout);
		string QueueName { get; }
		/// <summary>
		/// The raw methods work on string content and CloudQueueMessage, with no conversion to
		/// TRequestType.
		/// </summary>
		void EnqueueCloudQueueMessage(string content, TimeSpan messageTtl, TimeSpan? initialVisibilityDelay);
		CloudQueueMessage DequeueCloudQueueMessage(TimeSpan messageVisibilityTimeout);
		void ClearQueue();
	}
}
