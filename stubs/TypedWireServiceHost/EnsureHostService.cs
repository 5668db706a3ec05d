// Stand-in for the product's typed-wire services: answers the EnsureHost warm-up call of each
// service contract and counts the calls per service.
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
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class EnsureHostService :
        IAccountingService, IBankingService, IContactsService, IInventoryService, IPayrollService,
        IPlatformService, IPurchasesService, ISalesService, ITimeBillingService
    {
        private readonly TypedWireHost _host;

        public EnsureHostService(TypedWireHost host)
        {
            _host = host;
        }

        void IAccountingService.EnsureHost() => _host.Answered(AccountingChannelFactory.ServiceName);

        void IBankingService.EnsureHost() => _host.Answered(BankingChannelFactory.ServiceName);

        void IContactsService.EnsureHost() => _host.Answered(ContactsChannelFactory.ServiceName);

        void IInventoryService.EnsureHost() => _host.Answered(InventoryChannelFactory.ServiceName);

        void IPayrollService.EnsureHost() => _host.Answered(PayrollChannelFactory.ServiceName);

        void IPlatformService.EnsureHost() => _host.Answered(PlatformChannelFactory.ServiceName);

        void IPurchasesService.EnsureHost() => _host.Answered(PurchasesChannelFactory.ServiceName);

        void ISalesService.EnsureHost() => _host.Answered(SalesChannelFactory.ServiceName);

        void ITimeBillingService.EnsureHost() => _host.Answered(TimeBillingChannelFactory.ServiceName);
    }
}
