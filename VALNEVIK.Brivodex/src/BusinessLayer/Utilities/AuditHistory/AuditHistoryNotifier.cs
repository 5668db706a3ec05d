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
        private readonly IUserIdentity _user;
        private readonly List<IAuditHistoryDetails> _cachedDetails = new List<IAuditHistoryDetails>();

        /// <summary>
        /// The user may be null; the message then names no one.
        /// </summary>
        public AuditHistoryNotifier(ICompanyFile companyFile, IAuditNotificationQueueService queueService, IUserIdentity user)
        {
            _queueService = queueService;
            _user = user;
        }

        public void CacheAuditHistoryChanges(IAuditHistoryDetails auditHistoryDetails)
        {
            _cachedDetails.Add(auditHistoryDetails);
        }

        /// <summary>
        /// One line per cached save; nothing is queued when nothing was cached. The cache is emptied.
        /// </summary>
        public void SendAuditHistoryNotification()
        {
            if (_cachedDetails.Count == 0)
            {
                return;
            }
            string byUser = _user == null ? "" : " by " + _user.Name;
            _queueService.Enqueue(new AuditNotificationMessage
            {
                Body = string.Join("\n", _cachedDetails.Select(d => d.OperationType + " " + d.Metadata + byUser + ": "
                    + string.Join("; ", d.AuditChanges.Select(c => c.PropertyName + " '" + c.OldValue + "' -> '" + c.NewValue + "'"))))
            });
            _cachedDetails.Clear();
        }
    }
}
