namespace AR.Cloud.Common.Diagnostics
{
    using System.Linq;
    using System.Text;
    using System.Threading;

    using Microsoft.IdentityModel.Claims;

    using AR.Cloud.Common.Security;

    /// <summary>
    /// Prefixes messages with version, user id, company file id and data file guid from the current
    /// claims identity.
    /// </summary>
    public class CollaborationAzureTraceListenerLogWriter : AzureTraceListenerLogWriter
    {
        public CollaborationAzureTraceListenerLogWriter(string sourceName)
            : base(sourceName)
        {
        }

        protected override string GetLogMessagePrefixCore()
        {
            // Returns no prefix when the thread principal is not claims based, so the message is
            // logged unchanged.
            var identity = Thread.CurrentPrincipal.Identity as IClaimsIdentity;
            if (identity == null)
            {
                return null;
            }

            var stringBuilder = new StringBuilder();

            var claims = identity.Claims;
            var companyFileIdClaim = claims.FirstOrDefault(claim => claim.ClaimType == CompanyFileClaimTypes.CompanyFileId);

            var dataFileIdClaim = claims.FirstOrDefault(claim => claim.ClaimType == CompanyFileClaimTypes.CompanyDataFileId);

            var userAuthenticationIdClaim = claims.FirstOrDefault(claim => claim.ClaimType == CompanyFileClaimTypes.UserAuthenticationId);

            stringBuilder.AppendFormat(
                "{0},UserId={1},CompanyFileId={2},DataFileGuid={3}",
                AssemblyVersion, 
                userAuthenticationIdClaim == null ? "no user authentication id claim" : userAuthenticationIdClaim.Value,
                companyFileIdClaim == null ? "no company file id claim" : companyFileIdClaim.Value,
                dataFileIdClaim == null ? "no company data file guid claim" : dataFileIdClaim.Value);

            // The trailing comma separates the prefix from the message text.
            stringBuilder.Append(",");
            
            return stringBuilder.ToString();
        }
    }
}
