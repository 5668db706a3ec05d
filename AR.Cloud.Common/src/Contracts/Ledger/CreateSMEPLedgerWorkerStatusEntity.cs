/*
 * Table entity tracking one ledger-creation worker run for a data file. Every instance uses the
 * same fixed partition, and the row key is the data file Guid as a string. A run counts as
 * finished only when State holds the name of CreateSMEPLedgerWorkerState.TaskCompleted. ToString
 * gives a one-line dump of the tracked fields.
 */
using System;
using System.Text;
using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
using AR.Cloud.Common.Classic.Storage.Table;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// IMPORTANT: Whenever you change this contract make sure you increment the VersionInfo.MessageContractVersion PATCH number
    /// </summary>
    public class CreateSMEPLedgerWorkerStatusEntity : BrivodexTableServiceEntityBase
    {
        private static readonly string PartitionKeyName = CloudTableNames.CreateSMEPLedgerWorkerStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateSMEPLedgerWorkerStatusEntity"/> class.
        /// </summary>
        public CreateSMEPLedgerWorkerStatusEntity() 
        {
            // Even an entity built with no arguments is placed in the shared partition.
            PartitionKey = PartitionKeyName;
        }

        /// <summary>
        /// ElasticPoolId is optional and stays null when no pool is given. RowKey and DataFileGuid
        /// carry the same Guid.
        /// </summary>
        public CreateSMEPLedgerWorkerStatusEntity(Guid dataFileGuid, long? elasticPoolId = null) : base(PartitionKeyName, dataFileGuid.ToString())
        {
            DataFileGuid = dataFileGuid;
            ElasticPoolId = elasticPoolId;
        }

        public Guid DataFileGuid { get; set; }

        public long? ElasticPoolId { get; set; }

        public string State { get; set; }

        public string Status { get; set; }

        public string FailureMessage { get; set; }

        public override bool IsRecordFinished()
        {
            // Compares against the enum member's name, so State must hold exactly that text.
            return State == CreateSMEPLedgerWorkerState.TaskCompleted.ToString();
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.AppendFormat("CreateSMEPLedgerWorkerStatusEntity[PartitionKey=<{0}>,", this.PartitionKey);
            str.AppendFormat("RowKey=<{0}>,", this.RowKey);
            str.AppendFormat("DataFileGuid=<{0}>,", this.DataFileGuid);
            str.AppendFormat("StartTime=<{0}>,", this.StartTime);
            str.AppendFormat("State=<{0}>,", this.State);
            str.AppendFormat("Status=<{0}>,", this.Status);
            str.AppendFormat("FailureMessage=<{0}>,", this.FailureMessage ?? string.Empty);
            str.AppendFormat("Timestamp=<{0}>]", this.Timestamp);
            return str.ToString();
        }
    }
}
