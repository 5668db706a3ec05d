/*
 * Collects the details of audited saves and sends them together as one queued message. Callers
 * cache details as saves happen, then send once. The cache lives with the notifier and is shared
 * by every call on it.
 */
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.ApplicationServices.CloudQueue;
using VALNEVIK.Brivodex.API.AuditHistory;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.BusinessLayer.API.AuditHistory;
using VALNEVIK.Brivodex.Security;

namespace VALNEVIK.Brivodex.BusinessLayer.Utilities.AuditHistory
{
    /// <summary>
    /// Gathers audited changes and queues one notification message for them.
    /// </summary>
    public class AuditHistoryNotifier : IAuditHistoryNotifier
    {
        private readonly IAuditNotificationQueueService _queueService;
        private readonly List<IAuditHistoryDetails> _cachedDetails = new List<IAuditHistoryDetails>();

        public AuditHistoryNotifier(ICompanyFile companyFile, IAuditNotificationQueueService queueService, IUserIdentity user)
        {
            _queueService = queueService;
        }

        public void CacheAuditHistoryChanges(IAuditHistoryDetails auditHistoryDetails)
        {
            _cachedDetails.Add(auditHistoryDetails);
        }

        /// <summary>
        /// One message, a line per cached save. The cache is emptied.
        /// </summary>
        public void SendAuditHistoryNotification()
        {
            // A line reads operation, metadata, a colon and the changes joined by '; ', e.g.
            // Update X: Amount '5' -> '7'; null values print empty, and an empty cache still
            // queues a message with an empty body.
            _queueService.Enqueue(new AuditNotificationMessage
            {
                Body = string.Join("\n", _cachedDetails.Select(d => d.OperationType + " " + d.Metadata + ": "
                    + string.Join("; ", d.AuditChanges.Select(c => c.PropertyName + " '" + c.OldValue + "' -> '" + c.NewValue + "'"))))
            });
            _cachedDetails.Clear();
        }
    }
}
