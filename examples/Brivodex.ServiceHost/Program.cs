namespace Brivodex.ServiceHost
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.ServiceProcess;

    using ServiceControlManager;

    using VALNEVIK.Brivodex.VersionIndependent.Utilities.App.ServiceApplication;
    using VALNEVIK.Brivodex.VersionIndependent.Utilities.Logging;

    /// <summary>
    /// With no arguments runs the host service (under mono-service); with --install or --uninstall sets it up
    /// in the stand-in service control manager, whose store is services.txt beside this program.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var serviceTypes = new Dictionary<Type, Type> { [typeof(HostService)] = typeof(HostServiceInstaller) };
            var controlManager = new Win32ServiceManagementStandIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt"));
            var processor = new ServiceCommandProcessor(serviceTypes.Values, null, new ServiceInstallerStandIn(controlManager), controlManager);
            return new ServiceApplication(serviceTypes, processor: processor).Run(args);
        }
    }

    /// <summary>
    /// The host service: logs when it starts and stops.
    /// </summary>
    public class HostService : ServiceBase
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        public HostService()
        {
            ServiceName = "BrivodexHost";
        }

        protected override void OnStart(string[] args)
        {
            Logger.Information("{0} started", ServiceName);
        }

        protected override void OnStop()
        {
            Logger.Information("{0} stopped", ServiceName);
        }
    }

    /// <summary>
    /// Installs the host service; its port goes to the registry value BrivodexHostPort of version 2014.0.
    /// </summary>
    public class HostServiceInstaller : ServiceInstallerBase
    {
        public HostServiceInstaller()
            : base("BrivodexHostPort", "2014.0")
        {
        }
    }
}
