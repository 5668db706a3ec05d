// Stand-in for the desktop program's open company file, which it hands to the typed-wire clients:
// a network file served by a typed-wire server (ServiceStack mode) or an online (cloud) file.
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace TypedWireServiceHost
{
    public sealed class StandInCompanyFile : ICompanyFile, ICloudContext, INetworkContext
    {
        public StandInCompanyFile(IApplication application, TierMode mode, bool isOnlineFile)
        {
            Application = application;
            Mode = mode;
            IsOnlineFile = isOnlineFile;
        }

        public IApplication Application { get; }

        public bool IsOnlineFile { get; }

        public TierMode Mode { get; }

        public IServiceContext ServiceContext => this;

        public Uri CloudServiceAddress { get; set; }

        public string ServerName { get; set; }

        public int Port { get; set; }

        /// <summary>
        /// A network company file whose typed-wire server is the given host.
        /// </summary>
        public static StandInCompanyFile OnServer(TypedWireHost host)
        {
            return new StandInCompanyFile(new StandInApplication(), TierMode.ServiceStack, false)
            {
                ServerName = host.BaseAddress.Host,
                Port = host.BaseAddress.Port
            };
        }
    }
}
