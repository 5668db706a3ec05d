/*
 * Opens a real TypedWireHost on a free loopback port and calls EnsureHost through a channel from
 * each service area's channel factory, then reads the host's per-service call counts. Every
 * factory except Payroll builds its channels from one network base address derived from the
 * company file. Payroll derives its own address from the application and the company file. The
 * company file is pointed at the host in ServiceStack mode by copying the host and port of the
 * host's base address. The static constructor raises thread pool minimums before any test in the
 * class runs.
 */
namespace Brivodex.Tests.Part006
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using TypedWireServiceHost;
    using VALNEVIK.Brivodex.API.Core;
    using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Accounting;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Banking;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Contacts;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Inventory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Platform;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Purchases;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Sales;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.TimeBilling;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Accounting;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Banking;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Contacts;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Inventory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Platform;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Purchases;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Sales;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.TimeBilling;
    using VALNEVIK.Brivodex.Utilities.Context;
    using VALNEVIK.Brivodex.Utilities.ServiceContext;
    using Xunit;

    /// <summary>
    /// EnsureHost through each typed-wire channel factory to a WCF host on this machine.
    /// </summary>
    public class EnsureHostTests
    {
        static EnsureHostTests()
        {
            // Mono's WCF client writes each request from the thread pool, and Mono's HTTP listener drops a connection
            // whose request has not arrived within 15 s: threads left waiting by earlier tests must not starve it.
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            // Only raises the minimums: a value already above 32 is kept, so a machine with 64
            // worker threads stays at 64, while one with 8 goes to 32.
            ThreadPool.SetMinThreads(Math.Max(workers, 32), Math.Max(ports, 32));
        }

        [Fact]
        public void EveryServiceAnswersEnsureHostOverWcf()
        {
            // The using block disposes the host when the test ends, even when an assertion fails.
            using (var host = new TypedWireHost("127.0.0.1", FreePort()))
            {
                host.Open();
                // ServiceStack mode plus the host's own name and port make the address builders
                // below resolve to this host.
                ICompanyFile companyFile = new CompanyFile(new Application(), null) { Mode = TierMode.ServiceStack, ServerName = host.BaseAddress.Host, Port = host.BaseAddress.Port };
                // One base address shared by eight of the nine factories; Payroll builds its own
                // below.
                Uri baseAddress = TypedWireCloudEndpoint.CreateNetworkBaseAddress(companyFile);
                IServiceContext context = TypedWireClientServiceContext.From(companyFile);
                IConfigurationHelper configuration = ConfigurationHelper.Instance;

                // Two calls per factory: each call gets its own channel, closed after the call.
                for (int call = 0; call < 2; call++)
                {
                    new AccountingChannelFactory(baseAddress, context, configuration).CreateChannel<IAccountingService>().EnsureHost();
                    new BankingChannelFactory(baseAddress, context, configuration).CreateChannel<IBankingService>().EnsureHost();
                    new ContactsChannelFactory(baseAddress, context, configuration).CreateChannel<IContactsService>().EnsureHost();
                    new InventoryChannelFactory(baseAddress, context, configuration).CreateChannel<IInventoryService>().EnsureHost();
                    // Payroll's factory is built once per pass and asked for two channels, so
                    // Payroll gets two calls per pass and four over both passes.
                    var payroll = new PayrollChannelFactory(PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile), context, configuration);
                    payroll.CreateChannel<IPayrollService>().EnsureHost();
                    payroll.CreateChannel<IPayrollService>().EnsureHost();
                    new PlatformChannelFactory(baseAddress, context, configuration).CreateChannel<IPlatformService>().EnsureHost();
                    new PurchasesChannelFactory(baseAddress, context, configuration).CreateChannel<IPurchasesService>().EnsureHost();
                    new SalesChannelFactory(baseAddress, context, configuration).CreateChannel<ISalesService>().EnsureHost();
                    new TimeBillingChannelFactory(baseAddress, context, configuration).CreateChannel<ITimeBillingService>().EnsureHost();
                }

                // Each of these eight services is called once per pass of the two-pass loop, so
                // each count is 2.
                foreach (string service in new[] { "Accounting", "Banking", "Contacts", "Inventory", "Platform", "Purchases", "Sales", "TimeBilling" })
                {
                    Assert.Equal(2, host.EnsureHostCalls(service));
                }

                Assert.Equal(4, host.EnsureHostCalls("Payroll"));
            }
        }

        private static int FreePort()
        {
            // Binding to port 0 makes the system assign an unused port, whose number is read back
            // before the listener is stopped.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
