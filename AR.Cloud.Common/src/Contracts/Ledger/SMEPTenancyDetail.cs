using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// Describes the tenancy a ledger is created for; it is nested inside CreateSMEPLedgerRequest.
    /// DataFileGuid is carried as a string here but as a Guid in the status entities, so it must
    /// hold a GUID string to match their row keys.
    /// </summary>
    [DataContract]
    public class SMEPTenancyDetail
    {
        /// <summary>
        /// Gets or sets the data file unique identifier.
        /// </summary>
        /// <value>
        /// The data file unique identifier.
        /// </value>
        [DataMember]
        public string DataFileGuid { get; set; }

        /// <summary>
        /// Gets or sets the region code.
        /// </summary>
        /// <value>
        /// The region code.
        /// </value>
        [DataMember]
        public int RegionCode { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>
        /// The serial number.
        /// </value>
        [DataMember]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the elastic pool unique identifier.
        /// </summary>
        /// <value>
        /// The elastic pool unique identifier.
        /// </value>
        [DataMember]
        public long? ElasticPoolId { get; set; }

        /// <summary>
        /// Gets or sets the name of the instance.
        /// </summary>
        /// <value>
        /// The name of the instance.
        /// </value>
        [DataMember]
        public string InstanceName { get; set; }

        /// <summary>
        /// Gets or sets the client version.
        /// </summary>
        /// <value>
        /// The client version.
        /// </value>
        [DataMember]
        public string ClientVersion { get; set; }

        /// <summary>
        /// Gets or sets the schema version.
        /// </summary>
        /// <value>
        /// The schema version.
        /// </value>
        [DataMember]
        public string SchemaVersion { get; set; }

        /// <summary>
        /// Gets or sets the product definition id.
        /// </summary>
        /// <value>
        /// The product definition id.
        /// </value>
        [DataMember]
        public int ProductDefinitionId { get; set; }
    }
}
