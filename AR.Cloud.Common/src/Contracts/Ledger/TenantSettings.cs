using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// These are per-tenant user settings carried in messages. LedgerUserName falls back to
    /// MyDotUserGuid when empty, according to its own comment; that fallback is applied elsewhere,
    /// not here.
    /// </summary>
    [DataContract]
    public class TenantSettings
    {
        /// <summary>
        /// Gets or sets the identity user guid.
        /// </summary>
        [DataMember]
        public string MyDotUserGuid { get; set; }

        /// <summary>
        /// Gets or sets the ledger user name to be used for the ledger database user (use MyDotUserGuid as default)
        /// </summary>
        [DataMember]
        public string LedgerUserName { get; set; }

        /// <summary>
        /// Gets or sets the identity associated with the company file.
        /// </summary>
        [DataMember]
        public string LedgerMyDotIdentity { get; set; }

        /// <summary>
        /// Gets or sets a number identifying the role of the client access to the tenant.
        /// </summary>
        [DataMember]
        public int OnlineRole { get; set; }
    }
}
