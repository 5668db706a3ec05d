/*
 * Turns each call on a contract into one short-lived WCF channel. The constructor fixes the
 * endpoint address once. CreateChannel looks up one ChannelFactory per channel type, or builds it
 * under a lock with the binding and raised serializer limits, and wraps it in a new
 * CallChannelProxy. The proxy's Invoke makes a channel and calls the method on it by reflection.
 * It returns the result, or the service's exception, as the call's outcome.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.ServiceModel.Proxy
{
    /// <summary>
    /// WCF channels to one typed-wire service: a BasicHttpBinding endpoint per contract at
    /// {base address}/{service name}/{contract name}. Each channel handed out opens a channel for
    /// every call and closes it after the call (aborts it after a fault), so callers never close.
    /// </summary>
    public abstract class TypedWireChannelFactory : IChannelFactory
    {
        /// <summary>
        /// The largest message, in bytes, a channel accepts (composite envelopes with reference
        /// data are large).
        /// </summary>
        private const long MaxMessageSize = 64L * 1024 * 1024;

        /// <summary>
        /// One factory per channel type, stored as object; all callers share it, and it is guarded
        /// by locking the dictionary itself.
        /// </summary>
        private readonly Dictionary<Type, object> _factories = new Dictionary<Type, object>();

        protected TypedWireChannelFactory(
            Uri webServicesBaseAddress,
            Type serviceContractType,
            string serviceName,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
        {
            if (webServicesBaseAddress == null)
            {
                throw new ArgumentNullException(nameof(webServicesBaseAddress));
            }

            if (serviceContractType == null)
            {
                throw new ArgumentNullException(nameof(serviceContractType));
            }

            if (string.IsNullOrEmpty(serviceName))
            {
                throw new ArgumentException("Service name is required.", nameof(serviceName));
            }

            // A Name set in [ServiceContract] wins; otherwise the contract's type name is the last
            // path segment.
            var contract = serviceContractType.GetCustomAttribute<ServiceContractAttribute>();
            string contractName = contract != null && !string.IsNullOrEmpty(contract.Name) ? contract.Name : serviceContractType.Name;
            string baseAddress = webServicesBaseAddress.AbsoluteUri.EndsWith("/") ? webServicesBaseAddress.AbsoluteUri : webServicesBaseAddress.AbsoluteUri + "/";
            EndpointAddress = new Uri(new Uri(baseAddress), serviceName + "/" + contractName);
        }

        public Uri EndpointAddress { get; }

        public TChannel CreateChannel<TChannel>()
        {
            ChannelFactory<TChannel> factory;
            lock (_factories)
            {
                object cached;
                if (_factories.TryGetValue(typeof(TChannel), out cached))
                {
                    factory = (ChannelFactory<TChannel>)cached;
                }
                else
                {
                    // Built only on the first request for this type; the binding and serializer
                    // settings are fixed then and reused by every later call.
                    factory = new ChannelFactory<TChannel>(CreateBinding(), new EndpointAddress(EndpointAddress));
                    foreach (OperationDescription operation in factory.Endpoint.Contract.Operations)
                    {
                        // Operations that use the DataContractSerializer get an unlimited object
                        // graph count; other operations are left as they are.
                        var serializer = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                        if (serializer != null)
                        {
                            serializer.MaxItemsInObjectGraph = int.MaxValue;
                        }
                    }

                    _factories.Add(typeof(TChannel), factory);
                }
            }

            // Each call returns a new transparent proxy over the shared factory; RealProxy needs
            // TChannel to be an interface or a MarshalByRefObject type.
            return (TChannel)new CallChannelProxy<TChannel>(factory).GetTransparentProxy();
        }

        private BasicHttpBinding CreateBinding()
        {
            // https gets Transport security and any other scheme gets none; 64 MiB is 67,108,864
            // bytes, which fits the int MaxBufferSize.
            return new BasicHttpBinding(EndpointAddress.Scheme == Uri.UriSchemeHttps ? BasicHttpSecurityMode.Transport : BasicHttpSecurityMode.None)
            {
                MaxReceivedMessageSize = MaxMessageSize,
                MaxBufferSize = (int)MaxMessageSize,
                MaxBufferPoolSize = MaxMessageSize,
                ReaderQuotas = XmlDictionaryReaderQuotas.Max
            };
        }

        /// <summary>
        /// Stands for the contract: each call goes through a new channel that is closed after it.
        /// </summary>
        private sealed class CallChannelProxy<TChannel> : RealProxy
        {
            private readonly ChannelFactory<TChannel> _factory;

            public CallChannelProxy(ChannelFactory<TChannel> factory)
                : base(typeof(TChannel))
            {
                _factory = factory;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                TChannel channel = _factory.CreateChannel();
                var communication = (ICommunicationObject)channel;
                // Reflection writes ref and out results back into args, so passing the same array
                // to ReturnMessage hands them to the caller.
                object[] args = call.Args;
                try
                {
                    object result = call.MethodBase.Invoke(channel, args);
                    communication.Close();
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException e)
                {
                    // A channel whose call failed is aborted rather than closed, because Close on
                    // a faulted channel throws.
                    communication.Abort();
                    // The inner exception, such as a FaultException from the service, reaches the
                    // caller instead of the reflection wrapper.
                    return new ReturnMessage(e.InnerException, call);
                }
            }
        }
    }
}
