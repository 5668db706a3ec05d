/*
 * Compares a pre-save and a saved T into audit changes, and maps a set of changes to an operation
 * type.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.AuditHistory;

namespace VALNEVIK.Brivodex.BusinessLayer.API.AuditHistory
{
    public interface IAuditableHelper<T>
    {
        IList<AuditChange> GetAuditableChanges(T preSaved, T saved);

        AuditHistoryOperationType GetAuditHistoryOperationType(IEnumerable<AuditChange> changes);
    }
}
