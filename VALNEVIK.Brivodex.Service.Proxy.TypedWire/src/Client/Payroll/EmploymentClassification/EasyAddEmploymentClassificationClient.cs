/*
 * Calls the easy-add employment classification service. Each call gets a channel from the channel
 * factory passed in. Insert first converts the entity with EmploymentClassificationClientAdapter
 * before sending it, and GetNewItem sends only the name.
 */
using System;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    public sealed class EasyAddEmploymentClassificationClient
    {
        /// <summary>
        /// Used by both methods to create a fresh channel for each request.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public EasyAddEmploymentClassificationClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the easy-add contract type.
        /// </summary>
        public EasyAddEmploymentClassificationClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IEasyAddEmploymentClassificationTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public IEmploymentClassification GetNewItem(string name)
        {
            // A channel is requested on every call rather than kept in a field.
            var svc = _channelFactory.CreateChannel<IEasyAddEmploymentClassificationTypedWireService>();
            return svc.GetNewItem(name);
        }

        public IEmploymentClassification Insert(IEmploymentClassification entity)
        {
            // A null entity is rejected before any channel is created, so no request is sent.
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            var svc = _channelFactory.CreateChannel<IEasyAddEmploymentClassificationTypedWireService>();
            var wire = EmploymentClassificationClientAdapter.ToWire(entity);
            return svc.Insert(wire);
        }
    }
}
