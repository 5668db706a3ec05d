using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue
{
    /// <summary>
    /// The queue that audit notifications are sent out from.
    /// </summary>
    public interface IAuditNotificationQueueService : IServiceBase
    {
        void Enqueue(AuditNotificationMessage message);
    }
}
