/*
 * Describes one audit record: the company file, the user and session an event concerns, the event
 * type as a string rather than the AuditEventType enum, and a timestamp with offset.
 */
namespace AR.Cloud.Common.Audit
{
    using System;

	public interface IAuditEntry
	{
		Guid CompanyFileId { get; set; }
		string CompanyFileName { get; set; }
		string Description { get; set; }
		string EventType { get; set; }
		string SubscriptionId { get; set; }
		string MyDotUser { get; set; }
		Guid MyDotUserGuid { get; set; }
		string CompanyFileUser { get; set; }
		string SessionId { get; set; }
		string Version { get; set; }
		string InstanceName { get; set; }
		DateTimeOffset Timestamp { get; set; }
	}
}
