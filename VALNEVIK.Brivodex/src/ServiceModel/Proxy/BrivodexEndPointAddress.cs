using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.ServiceModel.Proxy
{
    /// <summary>
    /// Base addresses of the typed-wire services: the cloud address of a feature for a company
    /// file, or the network server that hosts every service of a company file.
    /// </summary>
    public static class BrivodexEndPointAddress
    {
        public static string GetCloudTypedWireEndPointAddress(IApplication application, ICompanyFile companyFile, ICloudContext cloudContext, string featureServiceName)
        {
            if (cloudContext == null)
            {
                throw new ArgumentNullException(nameof(cloudContext));
            }

            if (cloudContext.CloudServiceAddress == null)
            {
                throw new InvalidOperationException("The cloud context has no service address.");
            }

            return new Uri(cloudContext.CloudServiceAddress, "TypedWire/" + featureServiceName + "/").AbsoluteUri;
        }

        public static string GetNetworkEndPointAddress(INetworkContext networkContext)
        {
            if (networkContext == null)
            {
                throw new ArgumentNullException(nameof(networkContext));
            }

            return new UriBuilder(Uri.UriSchemeHttp, networkContext.ServerName, networkContext.Port, "TypedWire/").Uri.AbsoluteUri;
        }
    }
}
