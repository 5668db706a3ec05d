using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// IMPORTANT: Whenever you change this contract make sure you increment the VersionInfo.MessageContractVersion PATCH number
    /// </summary>
    [DataContract]
    public class CreateSMEPLedgerPoolWorkerRoleRequest
    {
        /// <summary>
        /// Gets or sets the request id.
        /// </summary>
        /// <value>
        /// The request id.
        /// </value>
        [DataMember]
        public string RequestId { get; set; }

        /// <summary>
        /// The version of the calling Cloud Company File Server software
        /// </summary>
        [DataMember]
        public string ServerVersion { get; set; }

        /// <summary>
        /// The version of the calling Cloud Company File Client software
        /// </summary>
        [DataMember]
        public string ClientVersion { get; set; }

        /// <summary>
        /// The region code.
        /// </summary>
        /// <value>
        /// The region code.
        /// </value>
        [DataMember]
        public int RegionCode { get; set; }

        /// <summary>
        /// Gets or sets the product catalogue id.
        /// </summary>
        /// <value>
        /// The product catalogue id.
        /// </value>
        [DataMember]
        public int ProductCatalogueId { get; set; }

        /// <summary>
        /// Gets or sets the type of the elastic pool.
        /// </summary>
        /// <value>
        /// The type of the elastic pool.
        /// </value>
        [DataMember]
        public int ElasticPoolTypeId { get; set; }

        /// <summary>
        /// Gets or sets the replenish threshold, when more ledgers required
        /// </summary>
        /// <value>
        /// The replenish threshold.
        /// </value>
        [DataMember]
        public int ReplenishThreshold { get; set; }

        /// <summary>
        /// Gets or sets the maximum ledgers per pool.
        /// </summary>
        /// <value>
        /// The maximum ledgers per pool.
        /// </value>
        [DataMember]
        public int MaxLedgersPerPool { get; set; }

        /// <summary>
        /// Gets or sets the reserve count.
        /// </summary>
        /// <value>
        /// The reserve count.
        /// </value>
        [DataMember]
        public int ReserveCount { get; set; }

        /// <summary>
        /// Gets or sets the data centre location code.
        /// </summary>
        /// <value>
        /// The data centre location code.
        /// </value>
        [DataMember]
        public string DataCentreLocationCode { get; set; }

        /// <summary>
        /// Gets or sets the name of the data centre location.
        /// </summary>
        /// <value>
        /// The name of the data centre location.
        /// </value>
        [DataMember]
        public string DataCentreLocationName { get; set; }

        /// <summary>
        /// Gets or sets the name of the resource group.
        /// </summary>
        /// <value>
        /// The name of the resource group.
        /// </value>
        [DataMember]
        public string ResourceGroupName { get; set; }

        /// <summary>
        /// Gets or sets the skip threshold checks.
        /// </summary>
        /// <value>
        /// The skip threshold checks.
        /// </value>
        [DataMember]
        public bool SkipThresholdChecks { get; set; }
    }
}
