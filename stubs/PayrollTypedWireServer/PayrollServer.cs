// Stand-in for the product's payroll typed-wire service (the cloud or network server): one object per
// service contract, every one answering from one in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using VALNEVIK.Brivodex.ServiceModel.Proxy;

namespace PayrollTypedWireServer
{
    /// <summary>
    /// Serves each contract that a class of this assembly implements; every such class has a
    /// (PayrollStore) constructor.
    /// </summary>
    public sealed class PayrollServer
    {
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();

        public PayrollServer()
        {
            foreach (Type type in typeof(PayrollServer).Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                Type[] contracts = type.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false)).ToArray();
                if (contracts.Length > 0)
                {
                    object service = Activator.CreateInstance(type, Store);
                    foreach (Type contract in contracts)
                    {
                        _services.Add(contract, service);
                    }
                }
            }
        }

        public PayrollStore Store { get; } = new PayrollStore();

        /// <summary>
        /// A channel factory whose channels reach this server.
        /// </summary>
        public IChannelFactory CreateChannelFactory()
        {
            return new InProcessChannelFactory(this);
        }

        public object GetService(Type contract)
        {
            object service;
            if (!_services.TryGetValue(contract, out service))
            {
                throw new EndpointNotFoundException("The payroll stand-in serves no " + contract.FullName + ".");
            }

            return service;
        }
    }
}
