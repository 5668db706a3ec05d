/*
 * Builds the base address of a typed-wire service for a company file. In ServiceStack tier mode it
 * derives a network address from an INetworkContext; in any other mode it builds a cloud address
 * for the named feature service from an ICloudContext. The arguments and the service context are
 * checked first, so a missing piece throws before any address is built.
 */
using System;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    /// <summary>
    /// Shared, assembly-agnostic base-address construction for typed-wire service references.
    /// Supports network and cloud mode.
    /// </summary>
    public static class TypedWireCloudEndpoint
    {
        public static Uri CreateBaseAddress(IApplication application, ICompanyFile companyFile, string featureServiceName)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }

            if (string.IsNullOrWhiteSpace(featureServiceName))
            {
                throw new ArgumentException("Feature service name is required.", nameof(featureServiceName));
            }

            var context = companyFile.ServiceContext;
            if (context == null)
            {
                throw new InvalidOperationException("Company file service context is required.");
            }

            // Only ServiceStack mode takes the network path, and there featureServiceName is not
            // used; every other mode is treated as cloud.
            if (context.Mode == TierMode.ServiceStack)
            {
                return CreateNetworkBaseAddress(companyFile);
            }

            // A non-ServiceStack context that is not an ICloudContext throws here rather than
            // falling back to a network address.
            var cd = context as ICloudContext;
            if (cd == null)
            {
                throw new InvalidOperationException("Cloud typed-wire requires an ICloudContext.");
            }

            return new Uri(BrivodexEndPointAddress.GetCloudTypedWireEndPointAddress(application, companyFile, cd, featureServiceName));
        }

        /// <summary>
        /// Creates the local/network TypedWire base address.
        /// </summary>
        public static Uri CreateNetworkBaseAddress(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            // The service context is tried first, then the company file itself, so either one can
            // supply the network details.
            var nc = companyFile.ServiceContext as INetworkContext ?? companyFile as INetworkContext;
            if (nc == null)
            {
                throw new InvalidOperationException("TypedWire network address requires an INetworkContext.");
            }

            return new Uri(BrivodexEndPointAddress.GetNetworkEndPointAddress(nc));
        }
    }
}
