/*
 * Runs a typed-wire host inside this process on the configured address, points a network company
 * file at it, and for each requested service builds that service's channel factory and calls
 * EnsureHost through a channel from it. Run owns the host in a using block, so every factory and
 * EnsureHost call happens while the host is open, and the host is disposed when the loop ends or a
 * call throws. The private EnsureHost maps a service name to its factory type. Run then prints
 * that factory's endpoint and the host's count of EnsureHost calls for the service.
 */
namespace Brivodex.Examples.Part006
{
    using System;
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
    using VALNEVIK.Brivodex.ServiceModel.Proxy;
    using VALNEVIK.Brivodex.Utilities.Context;
    using VALNEVIK.Brivodex.Utilities.ServiceContext;

    /// <summary>
    /// ensure-host [SERVICE]: starts the stand-in typed-wire host on this machine (TypedWireServer
    /// and TypedWirePort app settings), opens a network company file on it and makes the
    /// EnsureHost call of each typed-wire service (or of the one named) through its channel factory.
    /// </summary>
    public static class EnsureHostExample
    {
        public static int Run(string[] args)
        {
            // Both settings fall back to defaults when missing: the loopback address and port
            // 18406.
            string server = ConfigurationHelper.GetAppSettingStatic("TypedWireServer", "127.0.0.1");
            int port = ConfigurationHelper.GetAppSettingStatic("TypedWirePort", 18406);
            using (var host = new TypedWireHost(server, port))
            {
                // Open comes first because the next line reads the host's BaseAddress. The company
                // file takes its server name and port from that address rather than from the
                // settings.
                host.Open();
                // The second constructor argument is left null here; FormsCompanyFile.Open passes
                // a product profile in that place.
                ICompanyFile companyFile = new CompanyFile(new Application(), null) { Mode = TierMode.ServiceStack, ServerName = host.BaseAddress.Host, Port = host.BaseAddress.Port };
                // Only printed. The result does not change which services the loop visits.
                Console.WriteLine("Payroll over typed wire for this file: " + PayrollTypedWireSettings.ShouldUseTypedWire(companyFile));
                // Arguments name the services to visit, in order; with none, all nine are visited.
                // The switch in EnsureHost matches names case-sensitively, so "sales" reaches its
                // default case and throws ArgumentException. That ends the run, and the host is
                // disposed.
                foreach (string service in args.Length > 0 ? args : new[] { "Accounting", "Banking", "Contacts", "Inventory", "Payroll", "Platform", "Purchases", "Sales", "TimeBilling" })
                {
                    // The base address is built for every service. For Payroll it is passed along
                    // but not used, because EnsureHost builds Payroll's address another way.
                    Uri baseAddress = TypedWireCloudEndpoint.CreateBaseAddress(companyFile.Application, companyFile, service);
                    TypedWireChannelFactory factory = EnsureHost(service, baseAddress, companyFile);
                    // The call count is read after EnsureHost has returned, so it includes the
                    // call just made.
                    Console.WriteLine("{0,-12} {1}  EnsureHost answered ({2} call)", service, factory.EndpointAddress, host.EnsureHostCalls(service));
                }
            }

            return 0;
        }

        /// <summary>
        /// Creates one context and takes the shared configuration. It then builds the named
        /// service's factory, opens a channel of that service's contract and calls EnsureHost on
        /// it. The factory is returned so the caller can print its endpoint.
        /// </summary>
        private static TypedWireChannelFactory EnsureHost(string service, Uri baseAddress, ICompanyFile companyFile)
        {
            var context = TypedWireClientServiceContext.From(companyFile);
            var configuration = ConfigurationHelper.Instance;
            switch (service)
            {
                case "Accounting": var accounting = new AccountingChannelFactory(baseAddress, context, configuration); accounting.CreateChannel<IAccountingService>().EnsureHost(); return accounting;
                case "Banking": var banking = new BankingChannelFactory(baseAddress, context, configuration); banking.CreateChannel<IBankingService>().EnsureHost(); return banking;
                case "Contacts": var contacts = new ContactsChannelFactory(baseAddress, context, configuration); contacts.CreateChannel<IContactsService>().EnsureHost(); return contacts;
                case "Inventory": var inventory = new InventoryChannelFactory(baseAddress, context, configuration); inventory.CreateChannel<IInventoryService>().EnsureHost(); return inventory;
                // Payroll ignores the baseAddress parameter and uses
                // PayrollChannelFactory.CreateBaseAddress for the company file instead.
                case "Payroll": var payroll = new PayrollChannelFactory(PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile), context, configuration); payroll.CreateChannel<IPayrollService>().EnsureHost(); return payroll;
                case "Platform": var platform = new PlatformChannelFactory(baseAddress, context, configuration); platform.CreateChannel<IPlatformService>().EnsureHost(); return platform;
                case "Purchases": var purchases = new PurchasesChannelFactory(baseAddress, context, configuration); purchases.CreateChannel<IPurchasesService>().EnsureHost(); return purchases;
                case "Sales": var sales = new SalesChannelFactory(baseAddress, context, configuration); sales.CreateChannel<ISalesService>().EnsureHost(); return sales;
                case "TimeBilling": var timeBilling = new TimeBillingChannelFactory(baseAddress, context, configuration); timeBilling.CreateChannel<ITimeBillingService>().EnsureHost(); return timeBilling;
                default: throw new ArgumentException("Unknown typed-wire service: " + service);
            }
        }
    }
}
