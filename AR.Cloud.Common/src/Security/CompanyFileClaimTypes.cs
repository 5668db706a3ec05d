/*
 * Claim type URIs under which company file details travel in a claims identity. The log writers
 * match claims against these with exact, case-sensitive string equality, so any change to a value
 * must also match the issuing side.
 */
namespace AR.Cloud.Common.Security
{
    public class CompanyFileClaimTypes
    {
        public const string CompanyFileId = "http://valnevik/CompanyFileId";

        public const string CompanyDataFileId = "http://valnevik/CompanyFileDataFileId";

        public const string UserName = "http://valnevik/UserName";

        public const string DbConnectionString = "http://valnevik/DBconnection";

        public const string CompanyFileSessionId = "http://valnevik/CompanyFileSessionId";

        public const string ApplicationLicenceXml = "http://valnevik/ApplicationLicenceXml";

        public const string FileKeyIdentifier = "http://valnevik/FileKeyIdentifier";

        public const string FileKey = "http://valnevik/FileKey";

        public const string FileCreationDate = "http://valnevik/FileCreationDate";

        public const string ComplianceRegion = "http://valnevik/ComplianceRegion";

        public const string ProductCode = "http://valnevik/ProductCode";

        public const string ProductLevel = "http://valnevik/ProductLevel";  

        public const string UIAccessFlags = "http://valnevik/UIAccessFlags";

        /// <summary>
        /// The log prefixes report this claim's value as UserId.
        /// </summary>
        public const string UserAuthenticationId = "http://valnevik/UserAuthenticationId";
    }
}
