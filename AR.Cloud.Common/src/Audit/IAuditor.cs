/*
 * Offers three ways to log an audit event: with full file, user and session details, with only a
 * description and type, or as a ready-made IAuditEntry.
 */
namespace AR.Cloud.Common.Audit
{
    using System;

    public interface IAuditor
	{
		void Log(Guid companyFileId, string companyName, string description, AuditEventType eventType, string valnevikUsername, Guid valnevikUserGuid, string companyFileUser, string sessionId, string subscriptionId);
        void Log(string description, AuditEventType eventType, Guid? companyFileId = null);
        void Log(IAuditEntry auditEntry);
    }
}
