/*
 * Whether an audited save created a record or updated one.
 */
namespace VALNEVIK.Brivodex.API.AuditHistory
{
    public enum AuditHistoryOperationType
    {
        Create,
        Update
    }
}
