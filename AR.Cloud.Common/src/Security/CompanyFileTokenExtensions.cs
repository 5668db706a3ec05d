/*
 * Fetches a cached company file token from table storage by login session and company file ids and
 * converts it into an authorisation info object. The lookup runs inside the caller's retry action.
 * While the row is missing, it polls up to three times, one second apart. If the row is still
 * missing, the result is null.
 */
namespace AR.Cloud.Common.Security
{
    using System;
    using System.Threading;

    using AR.Cloud.Common.Classic.Storage.Table;
    using AR.Common.OAuth;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Network;

    public static class CompanyFileTokenExtensions
    {
        /// <summary>
        /// Both Guids are converted with ToString(), which gives the lowercase hyphenated form, so
        /// stored keys must use that form to match.
        /// </summary>
        public static CompanyFileAuthorisationInfo GetTokenFromTableStorage(
            this INetworkUnavailableRetryAction retryAction,
            ICloudTableProvider tokenTable,
            ILogger logger,
            Guid loginSessionId,
            Guid companyFileId)
        {
            // Captured by the lambda, so the last value read survives after Execute returns; each
            // run of the action reassigns it.
            CompanyFileTokenCacheEntry entry = null;
            Action action =
                () =>
                    {
                        // Trace: a miss warns with 3 and sleeps, 3→2; a miss warns with 2, 2→1; a
                        // miss warns with 1, 1→0, then it stops, giving three reads and three
                        // one-second sleeps.
                        var noOfRetries = 3;

                        while (true)
                        {
                            entry = tokenTable.GetByRowAndPartitionKey<CompanyFileTokenCacheEntry>(loginSessionId.ToString(), companyFileId.ToString());
                            if (entry != null)
                            {
                                break;
                            }

                            logger.Warning("Get company file token {0}, {1}, retrying {2}", loginSessionId, companyFileId, noOfRetries);
                            // The sleep comes before the countdown check, so even the final miss
                            // waits a second before giving up.
                            Thread.Sleep(1000);
                            if (--noOfRetries <= 0)
                            {
                                break;
                            }
                        }
                    };

            retryAction.Execute(action);

            return ToAuthInfo(entry);
        }


        private static CompanyFileAuthorisationInfo ToAuthInfo(CompanyFileTokenCacheEntry entry)
        {
            // A row still missing after polling gives null, so callers must check for it.
            if (entry == null)
            {
                return null;
            }

            // Each field is copied by hand; MyUsername maps to Username, and a new cache field is
            // not carried over unless added here.
            var authInfo = new CompanyFileAuthorisationInfo
                               {
                                   UId = entry.Uid,
                                   Username = entry.MyUsername,
                                   Token = entry.Token,
                                   Utc_token_expiry = entry.UtcTokenExpiry,
                                   ConnectionString = entry.ConnectionString,
                                   CompanyFileUsername = entry.CompanyFileUsername,
                                   FileKeyId = entry.FileKeyId,
                                   FileKey = entry.FileKey,
                                   FileCreationDate = entry.FileCreationDate,
                                   ProductCode = entry.ProductCode,
                                   ComplianceRegion = entry.ComplianceRegion,
                                   ProductLevel = entry.ProductLevel,
                                   DataFileGuid = entry.DataFileGuid,
                                   UIAccessFlags = entry.UIAccessFlags
                               };

            return authInfo;
        }
    }
}
