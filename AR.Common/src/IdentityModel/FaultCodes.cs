namespace AR.Common.IdentityModel
{
    /// <summary>
    /// Common Fault Codes
    /// To be used with FaultException.CreateFault() or similar to create a SOAP FaultException rather than a base Exception with these reasons
    /// Use pascal case(eg MyProperty instead of myProperty) for fault code names, as these will be visible to users in the client logs via fiddler.
    /// </summary>
    public static class FaultCodes
    {
        /// <summary>
        /// Fault code for invalid username and password combination.
        /// </summary>
        public static readonly string CompanyFileLoginFailed = "CompanyFileLoginFailed";

        /// <summary>
        /// Fault code for company file not found.
        /// </summary>
        public static readonly string CompanyFileNotFound = "CompanyFileNotFound";

        /// <summary>
        /// Fault code for failed MyValnevik Authentication.
        /// </summary>
        public static readonly string MyValnevikAuthenticationFailed = "MyValnevikAuthenticationFailed";

        /// <summary>
        /// Fault code for user account not having permission to access a specific company file.
        /// </summary>
        public static readonly string CompanyFileNotAvailableToUser = "CompanyFileNotAvailableToUser";

        /// <summary>
        /// Fault file for company file currently being restored.
        /// </summary>
        public static readonly string CompanyFileIsRestoring = "CompanyFileIsRestoring";

        /// <summary>
        /// Fault file for company file currently being backed up.
        /// </summary>
        public static readonly string CompanyFileInBackup = "CompanyFileInBackup";

        /// <summary>
        /// Fault message for message being upgraded.
        /// </summary>
        public static readonly string CompanyFileIsUpgrading = "CompanyFileIsUpgrading";

        /// <summary>
        /// Fault message for failing to undo checkout.
        /// </summary>
        public static readonly string UndoCheckoutFailed = "UndoCheckoutFailed";

        /// <summary>
        /// Fault message for failing to create a company file.
        /// </summary>
        public static readonly string CreateCompanyFileFault = "CreateCompanyFileFault";

        /// <summary>
        /// Company File Is In Maintenance.
        /// </summary>
        public static readonly string CompanyFileIsInMaintenance = "CompanyFileIsInMaintenance";

        /// <summary>
        /// Datacenter Offline.
        /// </summary>
        public static readonly string DataCenterOffline = "DataCenterOffline";
    }
}
