/*
 * Holds the names used for storage queues and one blob container. The public constants are
 * returned exactly as written. Most properties pass a hyphen-led private postfix to
 * CloudConfiguration.AddQueueNamePrefix on every read, so their value is whatever that call
 * returns at the time. The Get...QueueName(Version) methods instead join a fixed suffix to the
 * version's major and minor numbers, and they do not call AddQueueNamePrefix.
 */
using System;
using VALNEVIK.Brivodex.Cloud.Configuration;

namespace AR.Cloud.Common.Classic.Storage.Queue
{
    public class CloudQueueNames
    {
        /// <summary>
        /// Used verbatim: these constants never pass through AddQueueNamePrefix, so every caller
        /// gets the same string.
        /// </summary>
        public const string SqlInstanceProvisioningQueueName = "sql-instance-provisioning-queue";
        public const string SetupCompanyFileQueueName = "setup-company-file-queue";
        public const string RepairCompanyFileQueueName = "repair-company-file-queue";
        /// <summary>
        /// A blob container name rather than a queue name, kept with the queue names.
        /// </summary>
        public const string BlobContainerName = "collab-services-blob-container";
        public const string CompanyFileMaintenanceQueueName = "company-file-maintenance-queue";
        public const string CleanupWorkerQueueName = "delete-corrupt-database-queue";
 
        /// <summary>
        /// Computed on each read rather than cached, so a change in what AddQueueNamePrefix returns
        /// is seen on the next access.
        /// </summary>
        public static string UploadCompanyFileQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(UploadCompanyFileQueueNamePostfix); }
        }

        public static string DownloadCompanyFileQueueName 
        {
            get { return CloudConfiguration.AddQueueNamePrefix(DownloadCompanyFileQueueNamePostfix); }
        }

        public static string BackupCompanyFileQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(BackupCompanyFileQueueNamePostfix); }
        }
 
        public static string RestoringCompanyFileQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(RestoringCompanyFileQueueNamePostfix); }
        }

        public static string UpgradeCompanyFileQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(UpgradeCompanyFileQueueNamePostfix); }
        }

        public static string PriorityUpgradeCompanyFileQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(PriorityUpgradeCompanyFileQueueNamePostfix); }
        }

        /// <summary>
        /// Only Major and Minor are used, so Version 2.5.3 and 2.5.0 both give
        /// "init-company-file-data-queue-2-5". No prefix is added, and a null version throws when
        /// Major is read.
        /// </summary>
        public static string GetInitCompanyFileDataQueueName(Version version)
        {            
            return string.Format("{0}{1}-{2}", InitCompanyFileDataQueueNameSuffix, version.Major, version.Minor);
        }

        public static string SMEPProvisioningQueueName 
        {
            get { return CloudConfiguration.AddQueueNamePrefix(SMEPProvisioningQueueNamePostfix); }
        }

        public static string NewSMEPLedgerWorkerQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(NewSMEPLedgerWorkerQueueNamePostfix); }
        }

        public static string ReplenishSMEPLedgersWorkerQueueName 
        {
            get { return CloudConfiguration.AddQueueNamePrefix(ReplenishSMEPLedgersWorkerQueueNamePostfix); }
        }

        public static string MigrationSMEPLedgerWorkerQueueName 
        {
            get { return CloudConfiguration.AddQueueNamePrefix(MigrationSMEPLedgerWorkerQueueNamePostfix); }
        }

        public static string DeleteSMEPLedgerWorkerQueueName
        {
            get { return CloudConfiguration.AddQueueNamePrefix(DeleteSMEPLedgerWorkerQueueNamePostfix); }
        }

        /// <summary>
        /// Follows the same pattern as the company-file data queue: version 3.1 gives
        /// "priority1-smep-ledger-data-queue-3-1".
        /// </summary>
        public static string GetHighPrioritySmepLedgerDataQueueName(Version version)
        {            
            return string.Format("{0}{1}-{2}", HighPrioritySmepLedgerDataQueueNameSuffix, version.Major, version.Minor);
        }

        /// <summary>
        /// Differs from the high-priority name only in its leading priority1/priority2 token, so
        /// the two queues for one version never share a name.
        /// </summary>
        public static string GetLowPrioritySmepLedgerDataQueueName(Version version)
        {            
            return string.Format("{0}{1}-{2}", LowPrioritySmepLedgerDataQueueNameSuffix, version.Major, version.Minor);
        }

        /// <summary>
        /// Expression-bodied, but like the properties above it calls AddQueueNamePrefix on every
        /// read.
        /// </summary>
        public static string AllocateSlotWorkerQueueName => CloudConfiguration.AddQueueNamePrefix(AllocateSlotWorkerQueueNamePostfix);
        public static string DropSchemaWorkerQueueName => CloudConfiguration.AddQueueNamePrefix(DropSchemaWorkerQueueNamePostfix);

        /// <summary>
        /// Version 4.0 gives "schema-upgrade-worker-job-queue-4-0". Build and revision numbers do
        /// not change the name.
        /// </summary>
        public static string GetSchemaUpgradeWorkerJobQueueName(Version version)
        {            
            return string.Format("{0}{1}-{2}", SchemaUpgradeWorkerJobQueueNameSuffix, version.Major, version.Minor);
        }

        #region Private Queue names without Prefix - canoot use

        /// <summary>
        /// Each Postfix constant starts with a hyphen and is private, so it reaches callers only
        /// through its matching public property. The Suffix constants end with a hyphen and are
        /// completed with a version by the Get...QueueName methods.
        /// </summary>
        private const string UploadCompanyFileQueueNamePostfix = "-upload-company-file-queue";
        private const string DownloadCompanyFileQueueNamePostfix = "-download-company-file-queue";
        private const string BackupCompanyFileQueueNamePostfix = "-backup-company-file-queue";
        private const string RestoringCompanyFileQueueNamePostfix = "-company-file-restore-queue";
        private const string UpgradeCompanyFileQueueNamePostfix = "-upgrade-company-file-queue";
        private const string PriorityUpgradeCompanyFileQueueNamePostfix = "-priority-upgrade-company-file-queue";
        /// <summary>
        /// The trailing hyphen separates this text from the major number in the formatted name.
        /// </summary>
        private const string InitCompanyFileDataQueueNameSuffix = "init-company-file-data-queue-";

        private const string SMEPProvisioningQueueNamePostfix = "-smep-provisioning-queue";
        private const string NewSMEPLedgerWorkerQueueNamePostfix = "-new-smep-ledger-worker-queue";
        private const string ReplenishSMEPLedgersWorkerQueueNamePostfix = "-replenish-smep-ledgers-worker-queue";
        private const string MigrationSMEPLedgerWorkerQueueNamePostfix = "-migration-smep-ledger-worker-queue";
        private const string DeleteSMEPLedgerWorkerQueueNamePostfix = "-delete-smep-ledger-worker-queue";
        private const string HighPrioritySmepLedgerDataQueueNameSuffix = "priority1-smep-ledger-data-queue-";
        private const string LowPrioritySmepLedgerDataQueueNameSuffix = "priority2-smep-ledger-data-queue-";

        private const string AllocateSlotWorkerQueueNamePostfix = "-allocate-slot-queue";
        private const string DropSchemaWorkerQueueNamePostfix = "-drop-schema-queue";
        private const string SchemaUpgradeWorkerJobQueueNameSuffix = "schema-upgrade-worker-job-queue-";

        #endregion
    }
}
