/*
 * One audited save: its operation, the resource's id and name, the entity type, metadata and
 * changed properties; AuditHistoryNotifier writes each cached one as a line of a message.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.AuditHistory;

namespace VALNEVIK.Brivodex.BusinessLayer.Utilities.AuditHistory
{
    public class AuditHistoryDetails : IAuditHistoryDetails
    {
        public int Id { get; set; }

        public Guid UID { get; set; }

        public DateTime Created { get; set; }

        public int ResourceId { get; set; }

        public string ResourceName { get; set; }

        public string EntityType { get; set; }

        public AuditHistoryOperationType OperationType { get; set; }

        public string Metadata { get; set; }

        public IEnumerable<AuditChange> AuditChanges { get; set; }
    }
}
