/*
 * Holds the storage table names and a partition name as shared string fields, so callers do not
 * repeat the literals. The fields are static readonly rather than const, so they cannot be used
 * where compile-time constants are required, such as switch case labels or attribute arguments.
 */
namespace AR.Cloud.Common.Classic.Storage.Table
{
    public static class CloudTableNames
    {
        /// <summary>
        /// The value "NewCompanyFileResponse" differs from the field name, so look up the table by
        /// the value.
        /// </summary>
        public static readonly string CompanyFileResponse = "NewCompanyFileResponse";
        /// <summary>
        /// The low-priority field maps to the Priority2 table and the high-priority field to
        /// Priority1; the numbers run opposite to the words.
        /// </summary>
        public static readonly string LowPrioritySMEPLedgerWorkerStatus = "Priority2SMEPLedgerWorkerStatus";
        public static readonly string HighPrioritySMEPLedgerWorkerStatus = "Priority1SMEPLedgerWorkerStatus";
        public static readonly string DeleteSMEPLedgerWorkerStatus = "DeleteSMEPLedgerWorkerStatus";
        public static readonly string CreateSMEPLedgerWorkerStatus = "CreateSMEPLedgerWorkerStatus";
        public static readonly string EAMigrationSMEPLedgerWorkerStatus = "EAMigrationSMEPLedgerWorkerStatus";
        public static readonly string UpgradeCompanyFileResponse = "UpgradeCompanyFileResponse";
        public static readonly string PoolCreationStatus = "PoolCreationStatus";
        public static readonly string CollabAudit = "CollabAudit";
        public static readonly string TrustedIssuer = "TrustedIssuer";
        public static readonly string AuditTableName = "Audit";
        public static readonly string SyncUploadStatusTableName = "SyncUploadStatus";
        public static readonly string SyncDownloadStatusTableName = "SyncDownloadStatus";
        public static readonly string CompanyFileBackupTableName = "CompanyFileBackup";
        public static readonly string CompanyFileRestoreStatusTableName = "CompanyFileRestoreStatus";
        public static readonly string CompanyFileTokenCache = "CompanyFileTokenCache";
        public static readonly string OperationDataCentreLocation = "OperationDataCentreLocation";
        public static readonly string AllocateSlotStatusTableName = "AllocateSlotStatus";
        public static readonly string DropSchemaStatusTableName = "DropSchemaStatus";
        public static readonly string CollabEventWranglerLogs = "CollabEventWranglerLogs";
        public static readonly string OnlineImportTableName = "OnlineImport";
        public static readonly string RepairCompanyFileStatus = "RepairCompanyFileStatus";
        public static readonly string CopyRepairCompanyFileStatus = "CopyRepairCompanyFileStatus";
    }

    /// <summary>
    /// Partition key values live apart from the table names; this class is not static, although it
    /// has only static members.
    /// </summary>
    public class CloudTablePartitionNames
    {
        public static readonly string SMEPLedgerWorkerStatus = "SMEPLedgerWorkerStatus";
    }
}
