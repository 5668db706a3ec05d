using System;
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.AuditHistory
{
    /// <summary>
    /// One audited save of a record: who it was, when, and what changed.
    /// </summary>
    public interface IAuditHistoryDetails
    {
        Guid UID { get; set; }

        DateTime Created { get; set; }

        int ResourceId { get; set; }

        string ResourceName { get; set; }

        string EntityType { get; set; }

        AuditHistoryOperationType OperationType { get; set; }

        string Metadata { get; set; }

        IEnumerable<AuditChange> AuditChanges { get; set; }
    }
}
