/*
 * Writes audit entries to the audit table without letting any exception reach the caller. The two
 * field-based Log overloads build an AuditEntry with a new row key and pass it to
 * Log(IAuditEntry). That method stamps the instance name, gets a table provider from the factory
 * and starts the save. The factory either builds a provider from a storage account and the audit
 * table name, or is supplied directly by the caller.
 */
using System;
using System.Diagnostics;
using AR.Cloud.Common.Classic.Storage.Table;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;
using Microsoft.WindowsAzure.ServiceRuntime;
using Microsoft.WindowsAzure.Storage;

namespace AR.Cloud.Common.Audit
{
    public class Auditor : IAuditor
    {
        /// <summary>
        /// Called once per logged entry, so each save gets a provider of its own.
        /// </summary>
        private readonly Func<ICloudTableProvider> _createAuditTableProvider;
        private readonly CloudStorageAccount _cloudStorageAccount;

        public Auditor(CloudStorageAccount cloudStorageAccount, INetworkUnavailableRetryAction networkUnavailableRetryAction)
        {
            _cloudStorageAccount = cloudStorageAccount;

            // The lambda captures the account field and the retry action, so the provider is built
            // when an entry is logged rather than in the constructor.
            _createAuditTableProvider = () => new CloudTableProvider(_cloudStorageAccount, CloudTableNames.AuditTableName, networkUnavailableRetryAction);
        }

        public Auditor(Func<ICloudTableProvider> createAuditTableProvider)
        {
            _createAuditTableProvider = createAuditTableProvider;
        }

        public void Log(Guid companyFileId, string companyName, string description, AuditEventType eventType, string valnevikUsername,
            Guid valnevikUserGuid, string companyFileUser, string sessionId, string subscriptionId)
        {
            AuditEntry entry = new AuditEntry(Guid.NewGuid())
            {
                CompanyFileId = companyFileId,
                CompanyFileName = companyName,
                Description = description,
                EventType = eventType.ToString(),
                MyDotUser = valnevikUsername,
                MyDotUserGuid = valnevikUserGuid,
                CompanyFileUser = companyFileUser,
                SessionId = sessionId,
                SubscriptionId = subscriptionId,
                Version = "TODO"
            };

            Log(entry);
        }

        /// <summary>
        /// Used for events with no user context. The empty user name leaves the partition key at
        /// "Unknown User", and a missing company file id becomes Guid.Empty, e.g. Log("x", type)
        /// gives partition "Unknown User" and a new Guid row key.
        /// </summary>
        public void Log(string description, AuditEventType eventType, Guid? companyFileId = null)
        {
            AuditEntry entry = new AuditEntry(Guid.NewGuid())
            {
                CompanyFileId = companyFileId ?? Guid.Empty,
                CompanyFileName = string.Empty,
                Description = description,
                EventType = eventType.ToString(),
                MyDotUser = string.Empty,
                MyDotUserGuid = Guid.Empty,
                CompanyFileUser = string.Empty,
                SessionId = string.Empty,
                SubscriptionId = string.Empty,
                Version = "TODO"
            };

            Log(entry);
        }

        public void Log(IAuditEntry auditEntry)
        {
            try
            {
                // Stamps the instance that wrote the entry, overwriting any InstanceName the
                // caller set.
                if (RoleEnvironment.IsAvailable)
                {
                    auditEntry.InstanceName = RoleEnvironment.CurrentRoleInstance.Id;
                }
                else       // Running in emulator - can't call RoleEnvironment (throws exception)
                {
                    auditEntry.InstanceName = "Not running in Azure";
                }

                ICloudTableProvider tableProvider = _createAuditTableProvider();

                // The entry must be an AuditEntry; any other IAuditEntry implementation fails this
                // cast and is only written to trace.
                tableProvider.SaveAsync((AuditEntry) auditEntry);
            }
            catch (Exception ex1)
            {
                // Ignore all errors before entering audit table, but write to trace
                Trace.WriteLine(string.Format("Error writing to Audit log: {0}", ex1.Message));
            }
        }
    }
}
