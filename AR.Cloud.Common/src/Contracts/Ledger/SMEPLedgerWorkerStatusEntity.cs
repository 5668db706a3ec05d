/*
 * Table entity tracking one ledger worker run per data file. The partition comes from
 * CloudTablePartitionNames, and the row key is the data file Guid as text. A record is finished
 * once State equals the name of SMEPLedgerWorkerState.TaskCompleted. ToString lists the tracked
 * fields on one line.
 */
using System;
using System.Text;
using AR.Cloud.Common.Classic.Storage.Table;

namespace AR.Cloud.Common.Contracts.Ledger
{
    public class SMEPLedgerWorkerStatusEntity : BrivodexTableServiceEntityBase
    {
        private static readonly string PartitionKeyName = CloudTablePartitionNames.SMEPLedgerWorkerStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="SMEPLedgerWorkerStatusEntity"/> class.
        /// </summary>
        public SMEPLedgerWorkerStatusEntity()
        {
            // Entities created without a Guid still go into the same partition as those built
            // through the keyed constructor.
            PartitionKey = PartitionKeyName;
        }

        /// <summary>
        /// RowKey and DataFileGuid carry the same Guid; the row key is its default 36-character
        /// text form.
        /// </summary>
        public SMEPLedgerWorkerStatusEntity(Guid dataFileGuid) : base(PartitionKeyName, dataFileGuid.ToString())
        {
            DataFileGuid = dataFileGuid;
        }

        public Guid DataFileGuid { get; set; }

        /// <summary>
        /// If processing failed, this contains the exception message - otherwise empty.
        /// </summary>
        public string FailureMessage { get; set; }

        public string State { get; set; }

        public string Status { get; set; }

        public override bool IsRecordFinished()
        {
            return State == SMEPLedgerWorkerState.TaskCompleted.ToString();
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.AppendFormat("SMEPLedgerWorkerStatusEntry[PartitionKey=<{0}>,", this.PartitionKey);
            str.AppendFormat("RowKey=<{0}>,", this.RowKey);
            str.AppendFormat("DataFileGuid=<{0}>,", this.DataFileGuid);
            str.AppendFormat("StartTime=<{0}>,", this.StartTime);
            str.AppendFormat("State=<{0}>,", this.State);
            str.AppendFormat("Status=<{0}>,", this.Status);
            // A null FailureMessage is shown as empty text.
            str.AppendFormat("FailureMessage=<{0}>,", this.FailureMessage ?? string.Empty);
            str.AppendFormat("Timestamp=<{0}>]", this.Timestamp);
            return str.ToString();
        }
    }
}
