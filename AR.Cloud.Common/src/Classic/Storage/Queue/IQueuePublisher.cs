/*
 * Publishes messages to a queue. The type parameter is contravariant, so a publisher of a base
 * type can serve where a publisher of a derived type is wanted.
 */
namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public interface IQueuePublisher<in TMessageType>
    {
        void EnqueueMessage(TMessageType message);
    }
}
