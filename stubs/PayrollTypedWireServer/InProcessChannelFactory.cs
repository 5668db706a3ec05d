// Stand-in for the WCF transport to the payroll typed-wire service: channels that call the in-process
// stand-in server, passing every argument and result through DataContractSerializer with the
// contract's known types, as WCF puts them on the wire.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.ServiceModel;
using VALNEVIK.Brivodex.ServiceModel.Proxy;

namespace PayrollTypedWireServer
{
    public sealed class InProcessChannelFactory : IChannelFactory
    {
        private static readonly Dictionary<MethodInfo, Type[]> KnownTypesByOperation = new Dictionary<MethodInfo, Type[]>();

        private readonly PayrollServer _server;

        public InProcessChannelFactory(PayrollServer server)
        {
            _server = server ?? throw new ArgumentNullException(nameof(server));
        }

        public TChannel CreateChannel<TChannel>()
        {
            return (TChannel)new WireChannel(typeof(TChannel), _server.GetService(typeof(TChannel))).GetTransparentProxy();
        }

        /// <summary>
        /// Sends a value across the wire: writes it as the declared type with the operation's known
        /// types and reads it back.
        /// </summary>
        private static object Transfer(object value, Type declaredType, Type[] knownTypes)
        {
            if (value == null)
            {
                return null;
            }

            var serializer = new DataContractSerializer(declaredType, knownTypes);
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// The types of the contract's and the operation's [ServiceKnownType] attributes; a provider
        /// method is called with the contract type, as WCF does.
        /// </summary>
        private static Type[] KnownTypes(Type contract, MethodInfo operation)
        {
            lock (KnownTypesByOperation)
            {
                Type[] knownTypes;
                if (!KnownTypesByOperation.TryGetValue(operation, out knownTypes))
                {
                    knownTypes = contract.GetCustomAttributes<ServiceKnownTypeAttribute>()
                        .Concat(operation.GetCustomAttributes<ServiceKnownTypeAttribute>())
                        .SelectMany(attribute => attribute.DeclaringType == null
                            ? new[] { attribute.Type }
                            : (IEnumerable<Type>)attribute.DeclaringType.GetMethod(attribute.MethodName).Invoke(null, new object[] { contract }))
                        .Distinct()
                        .ToArray();
                    KnownTypesByOperation.Add(operation, knownTypes);
                }

                return knownTypes;
            }
        }

        private sealed class WireChannel : RealProxy
        {
            private readonly Type _contract;
            private readonly object _service;

            public WireChannel(Type contract, object service)
                : base(contract)
            {
                _contract = contract;
                _service = service;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                var operation = (MethodInfo)call.MethodBase;
                Type[] knownTypes = KnownTypes(_contract, operation);
                ParameterInfo[] parameters = operation.GetParameters();
                object[] args = call.Args.Select((arg, i) => Transfer(arg, parameters[i].ParameterType, knownTypes)).ToArray();
                object result;
                try
                {
                    result = operation.Invoke(_service, args);
                }
                catch (TargetInvocationException e)
                {
                    // The service's fault reaches the caller as WCF hands it on: a FaultException with its message.
                    return new ReturnMessage(new FaultException(e.InnerException.Message), call);
                }

                result = operation.ReturnType == typeof(void) ? null : Transfer(result, operation.ReturnType, knownTypes);
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
