/*
 * A plain property bag implementing IAuditEntry with the same audit fields as AuditEntry plus its
 * own Timestamp, but with no table-entity base, partition logic or copy support.
 */
using System;

namespace AR.Cloud.Common.Audit
{
    public class SqlAuditEntry : IAuditEntry
    {
        public Guid CompanyFileId { get; set; }

        public string CompanyFileName { get; set; }

        public string Description { get; set; }

        public string EventType { get; set; }

        public string SubscriptionId { get; set; }

        public string MyDotUser { get; set; }

        public Guid MyDotUserGuid { get; set; }

        public string CompanyFileUser { get; set; }

        public string SessionId { get; set; }

        public string Version { get; set; }

        public string InstanceName { get; set; }

        public DateTimeOffset Timestamp { get; set; }
    }
}
