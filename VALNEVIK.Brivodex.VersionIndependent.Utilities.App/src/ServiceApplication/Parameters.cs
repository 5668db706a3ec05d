/*
 * Declares the switches the service setup tool accepts: parsing fills the properties,
 * ServiceApplication validates them, and ServiceCommandProcessor copies them into installer
 * arguments such as /name, /port and /account.
 */
using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.CommandLineApplication;

namespace VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication
{
    public class Parameters
    {
        /// <summary>
        /// Marks install and uninstall as operations: validation requires an argument in this
        /// group, and usage prints the group under the heading Operations:.
        /// </summary>
        public const string OperationGroup = "Operation";

        [CommandLineArgument("install", "i", "Installs the Service", OperationGroup)]
        public bool OpInstall { get; set; }

        [CommandLineArgument("uninstall", "u", "Uninstalls the Service", OperationGroup)]
        public bool OpUninstall { get; set; }

        [CommandLineArgument("log-info", "", "Log System Info when run", true, "")]
        public bool LogSystemInfo { get; set; }

        [CommandLineArgument("service-name", "name", "The Name of the Service", "", "")]
        public string ServiceName { get; set; }

        [CommandLineArgument("service-desc", "description", "The Description of the Service", "", "")]
        public string ServiceDesc { get; set; }

        /// <summary>
        /// Null when not given; its ToString() is then an empty string, which install validation
        /// rejects.
        /// </summary>
        [CommandLineArgument("service-port", "port", "Service Port number", typeof(int?), true, "")]
        public int? PortNumber { get; set; }

        [CommandLineArgument("service-account", "account", "The Account Type to use", AccountType.LocalSystem, "")]
        public AccountType Account { get; set; }

        [CommandLineArgument("service-username", "username", "The User Name for the Service", "", "")]
        public string UserName { get; set; }

        [CommandLineArgument("service-password", "password", "The Password for the Service", "", "")]
        public string Password { get; set; }

        [CommandLineArgument("service-version", "version", "The Version for the Service", "", "")]
        public string Version { get; set; }

        [CommandLineArgument("start-service", "start", "Start the service when installing", false, "")]
        public bool StartOnInstall { get; set; }

        /// <summary>
        /// LocalSystem is the first member, so it is the property's value when nothing sets it;
        /// User also requires a user name and password when installing.
        /// </summary>
        public enum AccountType
        {
            LocalSystem,
            LocalService,
            NetworkService,
            User
        }
    }
}
