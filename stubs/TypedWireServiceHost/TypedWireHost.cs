// Stand-in for the product's typed-wire server: one WCF ServiceHost per service contract
// (BasicHttpBinding, http://{server}:{port}/TypedWire/{service}/{contract}), as the typed-wire
// channel factories address them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Accounting;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Banking;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Contacts;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Inventory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Platform;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Purchases;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Sales;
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

namespace TypedWireServiceHost
{
    public sealed class TypedWireHost : IDisposable
    {
        private static readonly KeyValuePair<string, Type>[] Contracts =
        {
            new KeyValuePair<string, Type>(AccountingChannelFactory.ServiceName, typeof(IAccountingService)),
            new KeyValuePair<string, Type>(BankingChannelFactory.ServiceName, typeof(IBankingService)),
            new KeyValuePair<string, Type>(ContactsChannelFactory.ServiceName, typeof(IContactsService)),
            new KeyValuePair<string, Type>(InventoryChannelFactory.ServiceName, typeof(IInventoryService)),
            new KeyValuePair<string, Type>(PayrollChannelFactory.ServiceName, typeof(IPayrollService)),
            new KeyValuePair<string, Type>(PlatformChannelFactory.ServiceName, typeof(IPlatformService)),
            new KeyValuePair<string, Type>(PurchasesChannelFactory.ServiceName, typeof(IPurchasesService)),
            new KeyValuePair<string, Type>(SalesChannelFactory.ServiceName, typeof(ISalesService)),
            new KeyValuePair<string, Type>(TimeBillingChannelFactory.ServiceName, typeof(ITimeBillingService))
        };

        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();
        private readonly ConcurrentDictionary<string, int> _ensureHostCalls = new ConcurrentDictionary<string, int>();

        public TypedWireHost(string server, int port)
        {
            BaseAddress = new UriBuilder(Uri.UriSchemeHttp, server, port, "TypedWire/").Uri;
            var service = new EnsureHostService(this);
            // Mono's WCF answers only the first endpoint of a ServiceHost, so each contract has its own.
            foreach (KeyValuePair<string, Type> contract in Contracts)
            {
                var host = new ServiceHost(service);
                host.AddServiceEndpoint(contract.Value, new BasicHttpBinding(), new Uri(BaseAddress, contract.Key + "/" + contract.Value.GetCustomAttribute<ServiceContractAttribute>().Name));
                _hosts.Add(host);
            }
        }

        public Uri BaseAddress { get; }

        public void Open()
        {
            foreach (ServiceHost host in _hosts)
            {
                host.Open();
            }
        }

        /// <summary>
        /// How many EnsureHost calls the service of this name has answered.
        /// </summary>
        public int EnsureHostCalls(string serviceName)
        {
            int calls;
            return _ensureHostCalls.TryGetValue(serviceName, out calls) ? calls : 0;
        }

        internal void Answered(string serviceName)
        {
            _ensureHostCalls.AddOrUpdate(serviceName, 1, (name, calls) => calls + 1);
        }

        public void Dispose()
        {
            foreach (ServiceHost host in _hosts)
            {
                if (host.State == CommunicationState.Opened)
                {
                    host.Close();
                }
                else
                {
                    host.Abort();
                }
            }
        }
    }
}
