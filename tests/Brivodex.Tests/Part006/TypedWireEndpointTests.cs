/*
 * Checks how a company file chooses its payroll transport and builds service addresses from its
 * mode, online flag, server name, port and cloud address. The transport depends on a configuration
 * setting name together with the file, and a setting name that is missing or null turns the
 * transport off. Network files build their address from server and port, while cloud files append
 * a feature name to their cloud address. A context that offers neither is refused.
 */
namespace Brivodex.Tests.Part006
{
    using System;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
    using VALNEVIK.Brivodex.Utilities.Context;
    using VALNEVIK.Brivodex.Utilities.ServiceContext;
    using Xunit;

    /// <summary>
    /// Transport and endpoint for a company file (the test config sets ArlPayrollUseTypedWire).
    /// </summary>
    public class TypedWireEndpointTests
    {
        /// <summary>
        /// The rows show the typed wire is used when the file is online or in cloud mode. An online
        /// file in local mode qualifies, and a file that is not online qualifies only in cloud
        /// mode.
        /// </summary>
        [Theory]
        [InlineData(true, TierMode.Local, true)]
        [InlineData(false, TierMode.CLOUD, true)]
        [InlineData(false, TierMode.ServiceStack, false)]
        [InlineData(false, TierMode.Local, false)]
        public void PayrollUsesTypedWireOnlyForCloudFiles(bool isOnlineFile, TierMode mode, bool expected)
        {
            var companyFile = new CompanyFile(new Application(), null) { Mode = mode, IsOnlineFile = isOnlineFile };

            Assert.Equal(expected, PayrollTypedWireSettings.ShouldUseTypedWire(companyFile));
        }

        [Fact]
        public void MissingSettingKeepsTheLocalTransport()
        {
            var companyFile = new CompanyFile(new Application(), null) { Mode = TierMode.CLOUD, IsOnlineFile = true };

            // Even for an online cloud file, a setting name absent from configuration, or a null
            // name, gives false, so the local transport is kept.
            Assert.False(TypedWireToggle.ShouldUseTypedWire(companyFile, "TypedWireSettingNotInConfig"));
            Assert.False(TypedWireToggle.ShouldUseTypedWire(companyFile, null));
        }

        [Fact]
        public void NetworkFileAddressesItsServerAndIgnoresTheFeature()
        {
            var companyFile = new CompanyFile(new Application(), null) { Mode = TierMode.ServiceStack, IsOnlineFile = false, ServerName = "payroll-server", Port = 8050 };

            // The network base address comes from the server name and port plus a fixed TypedWire
            // segment. Unlike the cloud address, it takes no feature name.
            Uri baseAddress = PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile);
            var factory = new PayrollChannelFactory(baseAddress, TypedWireClientServiceContext.From(companyFile), ConfigurationHelper.Instance);

            Assert.Equal("http://payroll-server:8050/TypedWire/", baseAddress.AbsoluteUri);
            // The endpoint appends the Payroll segment and the service name to the base address.
            Assert.Equal("http://payroll-server:8050/TypedWire/Payroll/PayrollService", factory.EndpointAddress.AbsoluteUri);
        }

        [Fact]
        public void CloudFileAddressesTheFeatureOfItsCloudService()
        {
            var companyFile = new CompanyFile(new Application(), null) { Mode = TierMode.CLOUD, IsOnlineFile = true, CloudServiceAddress = new Uri("https://cloud.example/files/42/") };

            Uri baseAddress = TypedWireCloudEndpoint.CreateBaseAddress(companyFile.Application, companyFile, "Payroll");

            // The cloud base address is the file's cloud address with TypedWire and the feature
            // name appended, ending in a slash.
            Assert.Equal("https://cloud.example/files/42/TypedWire/Payroll/", baseAddress.AbsoluteUri);
        }

        [Fact]
        public void ContextsThatCannotAddressAServiceAreRefused()
        {
            // A bare service context and a bare company file carry no mode, server or cloud
            // address, so no service can be addressed from them.
            var plainContext = ARLiveDynamicType<IServiceContext>.NewInstance();
            var companyFile = ARLiveDynamicType<ICompanyFile>.NewInstance();
            ((dynamic)companyFile).Application = new Application();
            ((dynamic)companyFile).ServiceContext = plainContext;

            Assert.Throws<InvalidOperationException>(() => TypedWireCloudEndpoint.CreateBaseAddress(companyFile.Application, companyFile, "Payroll"));
            Assert.Throws<InvalidOperationException>(() => TypedWireCloudEndpoint.CreateNetworkBaseAddress(companyFile));
            Assert.Throws<InvalidOperationException>(() => TypedWireClientServiceContext.From(companyFile));
            // A blank feature name raises ArgumentException even though the context is also
            // unusable, so the feature name is checked before the context.
            Assert.Throws<ArgumentException>(() => TypedWireCloudEndpoint.CreateBaseAddress(companyFile.Application, companyFile, " "));
        }
    }
}
