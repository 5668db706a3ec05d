/*
 * Holds one cached company-file token, with its connection and key data, as a table-storage row
 * keyed by company file (partition) and login session (row). Entries are built from explicit
 * values or from a CompanyFileAuthorisationInfo. CopyFrom overwrites every stored field from
 * another entry. The constructors never leave either date at DateTime.MinValue: a missing value
 * becomes the current UTC time.
 */
using System;
using AR.Cloud.Common.Classic.Storage.Table;
using AR.Common.OAuth;

namespace AR.Cloud.Common.Security
{
    public class CompanyFileTokenCacheEntry : BrivodexTableServiceEntityBase
    {
        /// <summary>
        /// Both dates start at the current UTC time rather than MinValue.
        /// </summary>
        public CompanyFileTokenCacheEntry()
        {
            FileCreationDate = DateTime.Now.ToUniversalTime();
            UtcTokenExpiry = DateTime.Now.ToUniversalTime();
        }

        public CompanyFileTokenCacheEntry(
            Guid uid,
            string myUsername,
            string token,
            DateTime utcTokenExpiry,
            Guid companyFileId,
            Guid loginSessionId,
            string companyFileUsername,
            string connectionString,
            int productCode,
            int complianceRegion,
            int productLevel,
            Guid fileKeyId,
            byte[] fileKey,
            DateTime fileCreationDate,
            Guid dataFileGuid,
            int uiAccessFlag)
        {
            // Each row is one login session within one company file. The same session id under two
            // company files gives two distinct rows.
            RowKey = loginSessionId.ToString();
            PartitionKey = companyFileId.ToString();
            Uid = uid;
            MyUsername = myUsername;
            CompanyFileUsername = companyFileUsername;
            LoginSessionId = loginSessionId;
            CompanyFileId = companyFileId;
            DataFileGuid = dataFileGuid;
            Token = token;
            // DateTime.MinValue, the default for an unset DateTime, is treated as absent and
            // replaced with the current UTC time. Any other value is kept as given, whatever its
            // Kind.
            UtcTokenExpiry = utcTokenExpiry.Equals(DateTime.MinValue) ? DateTime.Now.ToUniversalTime() : utcTokenExpiry;
            ConnectionString = connectionString;
            ProductCode = productCode;
            ComplianceRegion = complianceRegion;
            ProductLevel = productLevel;
            FileCreationDate = fileCreationDate.Equals(DateTime.MinValue) ? DateTime.Now.ToUniversalTime() : fileCreationDate;
            FileKey = fileKey;
            FileKeyId = fileKeyId;
            UIAccessFlags = uiAccessFlag;
        }

        /// <summary>
        /// Maps the authorisation info field by field onto the main constructor, so the same
        /// MinValue handling applies to its expiry and creation dates.
        /// </summary>
        public CompanyFileTokenCacheEntry(
            Guid loginSessionId,
            Guid companyFileId,
            CompanyFileAuthorisationInfo authInfo)
            : this(authInfo.UId,
                authInfo.Username,
                authInfo.Token,
                authInfo.Utc_token_expiry,
                companyFileId,
                loginSessionId,
                authInfo.CompanyFileUsername,
                authInfo.ConnectionString,
                authInfo.ProductCode,
                authInfo.ComplianceRegion,
                authInfo.ProductLevel,
                authInfo.FileKeyId,
                authInfo.FileKey,
                authInfo.FileCreationDate,
                authInfo.DataFileGuid,
                authInfo.UIAccessFlags)
        {


        }

        public Guid Uid { get; set; }
      
        public string MyUsername { get; set; }

        public string CompanyFileUsername { get; set; }

        public Guid CompanyFileId { get; set; }
        
        public Guid DataFileGuid { get; set; }

        public Guid LoginSessionId { get; set; }

        public string Token { get; set; }

        public DateTime UtcTokenExpiry { get; set; }

        public string ConnectionString { get; set; }

        public int ProductCode { get; set; }

        public int ComplianceRegion { get; set; }

        public int ProductLevel { get; set; }

        public Guid FileKeyId { get; set; }

        /// <summary>
        /// Assignments here and in CopyFrom share the array reference, so later changes to the
        /// array show in every entry holding it.
        /// </summary>
        public byte[] FileKey { get; set; }

        public DateTime FileCreationDate { get; set; }

        public int UIAccessFlags { get; set; }

        /// <summary>
        /// Overwrites the keys, the timestamp and every data property from another entry. A source
        /// of any other type fails in the cast with InvalidCastException.
        /// </summary>
        public override void CopyFrom(object source)
        {
            var sourceEntry = (CompanyFileTokenCacheEntry)source;
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            PartitionKey = sourceEntry.PartitionKey;
            RowKey = sourceEntry.RowKey;
            Timestamp = sourceEntry.Timestamp;
            Uid = sourceEntry.Uid;
            MyUsername = sourceEntry.MyUsername;
            CompanyFileUsername = sourceEntry.CompanyFileUsername;
            CompanyFileId = sourceEntry.CompanyFileId;
            DataFileGuid = sourceEntry.DataFileGuid;
            LoginSessionId = sourceEntry.LoginSessionId;
            Token = sourceEntry.Token;
            UtcTokenExpiry = sourceEntry.UtcTokenExpiry;
            ConnectionString = sourceEntry.ConnectionString;
            ProductCode = sourceEntry.ProductCode;
            ComplianceRegion = sourceEntry.ComplianceRegion;
            ProductLevel = sourceEntry.ProductLevel;
            FileKeyId = sourceEntry.FileKeyId;
            FileKey = sourceEntry.FileKey;
            FileCreationDate = sourceEntry.FileCreationDate;
            UIAccessFlags = sourceEntry.UIAccessFlags;
        }

        /// <summary>
        /// Always reports the record as complete; no field is checked.
        /// </summary>
        public override bool IsRecordFinished()
        {
            return true;
        }
    }
}
