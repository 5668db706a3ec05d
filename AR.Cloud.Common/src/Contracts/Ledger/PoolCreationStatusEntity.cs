/*
 * Table entity recording the progress of one pool-creation request. Every instance sits in the
 * fixed PoolCreationStatus partition, and the row key is the request id. State decides whether the
 * record is finished, and ToString dumps the tracked fields on one line.
 */
using System.Text;
using AR.Cloud.Common.Classic.Storage.Table;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// IMPORTANT: Whenever you change this contract make sure you increment the VersionInfo.MessageContractVersion PATCH number
    /// </summary>
    public class PoolCreationStatusEntity : BrivodexTableServiceEntityBase
    {
        private static readonly string PartitionKeyName = "PoolCreationStatus";

        /// <summary>
        /// Initializes a new instance of the <see cref="PoolCreationStatusEntity"/> class.
        /// </summary>
        public PoolCreationStatusEntity()
        {
            PartitionKey = PartitionKeyName;
        }

        /// <summary>
        /// The request id becomes the row key as given, so two entities built with the same id
        /// address the same row.
        /// </summary>
        public PoolCreationStatusEntity(string requestId) : base(PartitionKeyName, requestId)
        {

        }


        public string State { get; set; }

        public string PoolName { get; set; }

        public int PoolType { get; set; }

        public string ServerName { get; set; }

        /// <summary>
        /// If processing failed, this contains the exception message - otherwise empty.
        /// </summary>
        public string FailureMessage { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Not nullable, so it reads as 0 until set.
        /// </summary>
        public long ElasticPoolId { get; set; }

        public override bool IsRecordFinished()
        {
            // Finished only when State equals the name of PoolCreationState.TaskComplete, compared
            // as exact text.
            return State == PoolCreationState.TaskComplete.ToString();
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.AppendFormat("PoolCreationStatus[PartitionKey=<{0}>,", this.PartitionKey);
            str.AppendFormat("RowKey=<{0}>,", this.RowKey);
            str.AppendFormat("StartTime=<{0}>,", this.StartTime);
            str.AppendFormat("State=<{0}>,", this.State);
            str.AppendFormat("Status=<{0}>,", this.Status);
            str.AppendFormat("ServerName=<{0}>,", this.ServerName);
            str.AppendFormat("PoolName=<{0}>,", this.PoolName);
            str.AppendFormat("PoolType=<{0}>,", this.PoolType);
            // A null FailureMessage prints as empty text.
            str.AppendFormat("FailureMessage=<{0}>,", this.FailureMessage ?? string.Empty);
            str.AppendFormat("Timestamp=<{0}>]", this.Timestamp);
            return str.ToString();
        }
    }

}
