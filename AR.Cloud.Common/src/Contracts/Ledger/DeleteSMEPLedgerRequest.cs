/*
 * A serialisable request to delete the ledger for one data file, whose Guid is sent as text;
 * ToString yields e.g. RequestId = 'r1': DataFileGuid = 'g1'.
 */
using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    [DataContract]
    public class DeleteSMEPLedgerRequest
    {
        [DataMember]
        public string RequestId { get; set; }

        [DataMember]
        public string DataFileGuid { get; set; }

        public string GetRequestIdString()
        {
            return string.Format("RequestId = '{0}'", RequestId);
        }

        public override string ToString()
        {
            return string.Format("{0}: DataFileGuid = '{1}'", GetRequestIdString(), DataFileGuid);
        }
    }
}
