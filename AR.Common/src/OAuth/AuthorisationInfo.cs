using System;

namespace AR.Common.OAuth
{
    // This is analogous to the OAuth IdentityData within the UQ.Identity service as the identity
    // token is validated by the consuming service (CompanyFileServices instead of UQMobileService).

    /// <summary>
    /// Authorisation Infomation.
    /// </summary>
    public class AuthorisationInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorisationInfo"/> class.
        /// </summary>
        public AuthorisationInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorisationInfo"/> class.
        /// </summary>
        /// <param name="userId">The user ID.</param>
        /// <param name="username">Name of the user.</param>
        /// <param name="expiry">The time the authorisation expires/expired.</param>
        public AuthorisationInfo(Guid userId, string username, DateTime expiry)
        {
            UId = userId;
            Username = username;
            // The name suggests UTC, but the constructor does not check or convert the Kind.
            Utc_token_expiry = expiry;
        }

        /// <summary>
        /// Gets or sets the user ID.
        /// </summary>
        public Guid UId { get; set; }

        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the expiry time.
        /// </summary>
        public DateTime Utc_token_expiry { get; set; }
    }

    /// <summary>
    /// Company File Authorisation Information.
    /// </summary>
    public class CompanyFileAuthorisationInfo : AuthorisationInfo
    {
        /// <summary>
        /// Gets or sets the token issued to the specified file.
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// Gets or sets the location of the database for the requested file.
        /// Commonly located at hostingRoot\databases\cfguid.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Gets or sets the Company File username.
        /// </summary>
        public string CompanyFileUsername { get; set; }

        /// <summary>
        /// Gets or sets the product id of the requested file.
        /// </summary>
        public int ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the ComplianceId of the requested file.
        /// </summary>
        public int ComplianceRegion { get; set; }

        /// <summary>
        /// Gets or sets the product level of the requested file.
        /// </summary>
        public int ProductLevel { get; set; }

        /// <summary>
        /// Gets or sets the file key ID.
        /// </summary>
        public Guid FileKeyId { get; set; }

        /// <summary>
        /// Gets or sets the file key as bytes.
        /// </summary>
        public byte[] FileKey { get; set; }

        /// <summary>
        /// Gets or sets the creation date of the datafile.
        /// </summary>
        public DateTime FileCreationDate { get; set; }

        /// <summary>
        /// Gets or sets the file Guid from the windows folder location .../databases/'cmpfile_gd'/....
        /// </summary>
        /// <remarks>
        /// This is required to identify the company file correctly if the company file has been
        /// renamed.
        /// </remarks>
        public Guid DataFileGuid { get; set; }

        /// <summary>
        /// Gets or sets the UI Access Profile Masks.
        /// </summary>
        public int UIAccessFlags { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyFileAuthorisationInfo"/> class.
        /// </summary>
        public CompanyFileAuthorisationInfo()
        {
        }
    }
}
