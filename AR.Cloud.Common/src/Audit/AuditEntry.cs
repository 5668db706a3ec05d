/*
 * Stores one audit record as a table entity. The row key is a new identifier, and the partition
 * key follows the user name, so all entries for one user share a partition. Setting a non-empty
 * user name moves the entry into that user's partition. Entries built without a user name stay
 * under the default partition name.
 */
using System;
using AR.Cloud.Common.Classic.Storage.Table;

namespace AR.Cloud.Common.Audit
{
    public class AuditEntry : BrivodexTableServiceEntityBase, IAuditEntry
    {
        /// <summary>
        /// Partition key set by the row-key constructor; it stays in place whenever MyDotUser is
        /// set to null or empty.
        /// </summary>
        public static readonly String DefaultPartitionKeyName = "Unknown User";

        private string _myDotUser;

        public Guid CompanyFileId { get; set; }
        public string CompanyFileName { get; set; }
        public string Description { get; set; }
        public string EventType { get; set; }
        public string InstanceName { get; set; }
        public string SubscriptionId { get; set; }

        public string MyDotUser
        {
            get { return _myDotUser; }
            set
            {
                _myDotUser = value;
                // A null or empty name leaves the current partition key alone, so new
                // AuditEntry(id) with MyDotUser = "" keeps "Unknown User".
                if (!string.IsNullOrEmpty(_myDotUser))
                {
                    PartitionKey = _myDotUser;
                }
            }
        }

        public Guid MyDotUserGuid { get; set; }
        public string CompanyFileUser { get; set; }
        public string SessionId { get; set; }
        public string Version { get; set; }

        public AuditEntry()
        {
        }

        public AuditEntry(Guid rowKey) : base(DefaultPartitionKeyName, rowKey.ToString())
        {
        }

        public override void CopyFrom(object source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            // Any source that is not an AuditEntry is rejected with ArgumentException rather than
            // failing a cast.
            AuditEntry entry = source as AuditEntry;
            if (entry == null)
            {
                throw new ArgumentException("source");
            }

            PartitionKey = entry.PartitionKey;
            RowKey = entry.RowKey;
            Timestamp = entry.Timestamp;
            CompanyFileId = entry.CompanyFileId;
            EventType = entry.EventType;
            SubscriptionId = entry.SubscriptionId;
            // This runs after PartitionKey is copied, so a non-empty source user name is applied
            // again as the partition key through the setter.
            MyDotUser = entry.MyDotUser;
            MyDotUserGuid = entry.MyDotUserGuid;
            CompanyFileUser = entry.CompanyFileUser;
            CompanyFileName = entry.CompanyFileName;
            SessionId = entry.SessionId;
            InstanceName = entry.InstanceName;
            Description = entry.Description;
        }

        public override bool IsRecordFinished()
        {
            // Audit entries are a single operation, never a completed status/event.
            return false;
        }
    }
}
