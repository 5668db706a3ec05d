/*
 * Serialisable settings for a new cloud company file. They cover company contact details, tax and
 * registration numbers, financial-year and period settings, and product, region and file location
 * codes, plus the data file Guid and an integer company file id.
 */
using System;
using System.Runtime.Serialization;

namespace AR.Cloud.Common.Contracts.Ledger
{
    /// <summary>
    /// IMPORTANT: Whenever you change this contract make sure you increment the VersionInfo.MessageContractVersion PATCH number
    /// </summary>
    [DataContract]
    public class NewCloudCompanyFileSettings
    {
        [DataMember]
        public string DatabaseFileName { get; set; }

        [DataMember]
        public int AccountsListType { get; set; }

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public string FaxNumber { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public DateTime ConversionMonth { get; set; }

        /// <summary>
        /// AccountingPeriod, CurrentFinancialYear and LastFinancialMonth are shorts, so their
        /// values must fit in -32768 to 32767.
        /// </summary>
        [DataMember]
        public short AccountingPeriod { get; set; }

        [DataMember]
        public string ABN { get; set; }

        [DataMember]
        public string CompanyNumber { get; set; }

        [DataMember]
        public string SalesTaxNumber { get; set; }

        [DataMember]
        public short CurrentFinancialYear { get; set; }

        [DataMember]
        public short LastFinancialMonth { get; set; }

        [DataMember]
        public int ProductCode { get; set; }

        [DataMember]
        public int RegionCode { get; set; }

        [DataMember]
        public int FileLocation { get; set; }

        [DataMember]
        public string LocalFileNameForOnlineFiles { get; set; }

        [DataMember]
        public string CloudFileDisplayName { get; set; }

        /// <summary>
        /// DataFileGuid and the integer CompanyFileId travel as separate members; nothing in this
        /// contract ties one to the other.
        /// </summary>
        [DataMember]
        public Guid DataFileGuid { get; set; }

        [DataMember]
        public int CompanyFileId { get; set; }

        /// <summary>
        /// CompanyFileSource is an enum, and DataContractSerializer sends enum members by name, so
        /// renaming a member changes what is sent.
        /// </summary>
        [DataMember]
        public CompanyFileSource CompanyFileSource { get; set; }
    }
}
