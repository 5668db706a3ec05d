/*
 * A serialisable request to create a ledger in a data centre for the tenancy it carries;
 * GetRequestIdString renders the id as RequestId = '...'.
 */
using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    [DataContract]
    public class CreateSMEPLedgerRequest
    {
        [DataMember]
        public string RequestId { get; set; }

        [DataMember]
        public string DataCentreLocationCode { get; set; }

        [DataMember]
        public SMEPTenancyDetail TenancyDetail { get; set; }

        public string GetRequestIdString()
        {
            return string.Format("RequestId = '{0}'", RequestId);
        }
    }
}
