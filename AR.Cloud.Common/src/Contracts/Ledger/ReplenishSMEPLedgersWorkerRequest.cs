using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// IMPORTANT: Whenever you change this contract make sure you increment the VersionInfo.MessageContractVersion PATCH number
    /// </summary>
    [DataContract]
    public class ReplenishSMEPLedgersWorkerRequest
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
        /// Gets or sets the region code.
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
        /// Gets or sets the number of ledgers required.
        /// </summary>
        /// <value>
        /// The number of ledgers required.
        /// </value>
        [DataMember]
        public int NumberOfLedgersRequired { get; set; }

        /// <summary>
        /// Gets or sets the CloudCompanyFileClient version that the company file has been loaded for
        /// </summary>
        /// <value>
        /// The client version.
        /// </value>
        [DataMember]
        public string ClientVersion { get; set; }

        /// <summary>
        /// Gets or sets the skip threshold checks.
        /// </summary>
        /// <value>
        /// The skip threshold checks.
        /// </value>
        [DataMember]
        public bool SkipThresholdChecks { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [override configured continue replenish after total backfill].
        /// </summary>
        /// <value>
        /// <c>true</c> if [override configured continue replenish after total backfill]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool OverrideConfiguredContinueReplenishAfterTotalBackfill { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [continue replenish after total backfill].
        /// </summary>
        /// <value>
        /// <c>true</c> if [continue replenish after total backfill]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool ContinueReplenishAfterTotalBackfill { get; set; }
    }
}
