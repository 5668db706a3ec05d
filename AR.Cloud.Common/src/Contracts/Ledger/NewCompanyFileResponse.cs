/*
 * Table entity reporting the outcome of a new company file request. All instances share one
 * partition, and the row key is the company file Guid. The error constructor accepts only a failed
 * status, stores it as an int and keeps formatted exception text that names the machine. Status
 * drives IsRecordFinished, CopyFrom copies the stored fields from another response, and ToString
 * dumps them on one line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AR.Cloud.Common.Classic.Storage.Table;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// IMPORTANT: Whenever you change this contract make sure you increment the VersionInfo.MessageContractVersion PATCH number
    /// </summary>
    public class NewCompanyFileResponse : BrivodexTableServiceEntityBase
    {
        private static readonly string PartitionKeyName = CloudTableNames.CompanyFileResponse;

        public string ExceptionText { get; set; }

        public string FingerPrint { get; set; }

        public NewCompanyFileResponse()
        {
            PartitionKey = PartitionKeyName;
        }

        public NewCompanyFileResponse(Guid companyFileId) : base(PartitionKeyName, companyFileId.ToString())
        {
        }

        /// <summary>
        /// Throws on a null error, or on any status outside Failed, RefDataFailed and
        /// ActivationFailed, e.g. Completed.
        /// </summary>
        public NewCompanyFileResponse(Guid companyFileId, Exception error, CompanyFileCreationStatus status) : base(PartitionKeyName, companyFileId.ToString())
        {
            if (error == null)
            {
                throw new ArgumentNullException("error");
            }

            if (!GetFailedStatuses().Contains(status))
            {
                throw new ArgumentException("The status must be either Failed or RefDataFailed when an exception occurs.", "status");
            }

            // Stored as an int, so callers compare against the enum cast to int, as
            // IsRecordFinished does.
            Status = (int) status;
            ExceptionText = FormatExceptionText(error);
        }

        /// <summary>
        /// Iterator yielding the three statuses the error constructor accepts; Contains walks it on
        /// each call.
        /// </summary>
        private static IEnumerable<CompanyFileCreationStatus> GetFailedStatuses()
        {
            yield return CompanyFileCreationStatus.Failed;
            yield return CompanyFileCreationStatus.RefDataFailed;
            yield return CompanyFileCreationStatus.ActivationFailed;
        }

        /// <summary>
        /// Gets or sets the Status of the new cloud company file.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public int Status { get; set; }

        /// <summary>
        /// Gets or sets the CDF (cloud data file) Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        public int CdfId { get; set; }

        /// <summary>
        /// Gets or sets the Data file guid id.
        /// </summary>
        /// <value>
        /// The guid of the data file id.
        /// </value>
        public Guid DataFileGuid { get; set; }

        /// <summary>
        /// Copies the keys, timestamp, status, exception text, CdfId and DataFileGuid; a source of
        /// any other type fails the cast with InvalidCastException.
        /// </summary>
        public override void CopyFrom(object source)
        {
            NewCompanyFileResponse sourceStatus = (NewCompanyFileResponse)source;

            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            PartitionKey = sourceStatus.PartitionKey;
            RowKey = sourceStatus.RowKey;
            Timestamp = sourceStatus.Timestamp;
            Status = sourceStatus.Status;
            ExceptionText = sourceStatus.ExceptionText;
            CdfId = sourceStatus.CdfId;
            DataFileGuid = sourceStatus.DataFileGuid;
        }

        public override bool IsRecordFinished()
        {
            // Only Completed and Failed count as finished; any other stored value, including
            // RefDataFailed and ActivationFailed, returns false.
            return Status == (int)CompanyFileCreationStatus.Completed || Status == (int)CompanyFileCreationStatus.Failed;
        }

        public override string ToString()
        {
            StringBuilder str = new StringBuilder();

            str.AppendFormat("NewCompanyFileReponse[PartitionKey=<{0}>,", this.PartitionKey);
            str.AppendFormat("RowKey=<{0}>,", this.RowKey);
            str.AppendFormat("Timestamp=<{0}>,", this.Timestamp);
            str.AppendFormat("Status=<{0}>,", this.Status);
	        str.AppendFormat("ExceptionText=<{0}>,", this.ExceptionText ?? string.Empty);
            str.AppendFormat("CdfId=<{0}>,", this.CdfId);
            str.AppendFormat("DataFileGuid=<{0}>]", this.DataFileGuid);

            return str.ToString();
        }

	    public static string FormatExceptionText(Exception exception)
	    {
		    // Uses the exception's ToString, so its type, message and stack trace follow the line
		    // naming the machine.
		    return string.Format("Error processing new Company File request on {0}:\r\n{1}", Environment.MachineName, exception);
	    }
	}
}
