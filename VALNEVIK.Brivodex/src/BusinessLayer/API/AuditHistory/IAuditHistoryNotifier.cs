/*
 * Declares two members: one caches audit history details, the other sends a notification.
 */
using VALNEVIK.Brivodex.API.AuditHistory;

namespace VALNEVIK.Brivodex.BusinessLayer.API.AuditHistory
{
    public interface IAuditHistoryNotifier
    {
        void CacheAuditHistoryChanges(IAuditHistoryDetails auditHistoryDetails);

        void SendAuditHistoryNotification();
    }
}
