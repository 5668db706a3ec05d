/*
 * Wraps the pay superannuation typed-wire contract for client code. Every public operation asks
 * the stored channel factory for a new channel, turns its arguments into wire objects through the
 * contract adapters, calls the matching remote operation, and maps the reply back to API types.
 * Composite replies pass through the private ApplyWire helper, and a null composite reply comes
 * back as null. The process operations write the server's processed container back onto the
 * caller's container. Validation results are bound to the container's event when it has one, and
 * to the container otherwise. The channel factory is the only state kept between calls.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Enums;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PaySuperannuation;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PaySuperannuation
{
    /// <summary>
    /// Typed-wire client for pay superannuation container operations. Channels are opened via
    /// <see cref="PayrollChannelFactory"/>; processed containers are applied in place onto the caller's objects.
    /// </summary>
    public sealed class PaySuperannuationContainerClient
    {
        /// <summary>
        /// The only state: each operation creates its own channel from it, and no channel is cached
        /// between calls.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public PaySuperannuationContainerClient(IChannelFactory channelFactory)
        {
            // A null factory fails here rather than on the first CreateChannel call.
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Binds a PayrollChannelFactory to the IPaySuperannuationContainerTypedWireService
        /// contract type and passes the base address, service context and configuration helper
        /// through unchanged.
        /// </summary>
        public PaySuperannuationContainerClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IPaySuperannuationContainerTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObject(IEnumerable<IObjectSetVersion> setVersions)
        {
            // The set versions are converted to wire form before the call. A null reply gives null
            // rather than an empty composite.
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(setVersions));
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObject()
        {
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>().GetCompositeObject();
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            // Same request and reply shape as the set-version overload, with the id passed through
            // unchanged to pick the container.
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id);
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IPaySuperannuationContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(objectSetVersions));
            return wire == null ? null : ApplyWire(wire);
        }

        public ICompositeObject<IPaySuperannuationContainer> GetReversalCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            // Mirrors GetCompositeObjectById but calls the server's reversal operation, so the
            // composite is built from the reversal reply.
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .GetReversalCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id);
            return wire == null ? null : ApplyWire(wire);
        }

        /// <summary>
        /// Delegates to the server-side <c>ProcessContainerWithValidation</c> operation and, on success, applies the
        /// processed container onto the caller's container. Returns whether the server reported success.
        /// </summary>
        public bool ProcessContainer(IPaySuperannuationContainer container, out IEnumerable<IValidationResult> results, out int? updatedId)
        {
            if (container == null) throw new ArgumentNullException("container");

            // This overload calls the validating server operation, whose reply carries success,
            // results, an updated id and the processed container together.
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .ProcessContainerWithValidation(PaySuperannuationContainerContractAdapter.ToWire(container));

            // The cast to object lets ?? choose between the event and the container as the target
            // of the results. With a null PaySuperannuationEvent, the results are bound to the
            // container itself.
            results = ValidationResultContractAdapter.ApplyWire(wire.ValidationResults, container.PaySuperannuationEvent ?? (object)container);
            // The updated id is passed out whether the call succeeded or not.
            updatedId = wire.UpdatedId;

            // Both conditions must hold. A failed call, or a success with no processed container,
            // leaves the caller's container exactly as it was sent.
            if (wire.Success && wire.ProcessedContainer != null)
            {
                // The processed graph is applied in place onto the caller's container.
                PaySuperannuationContainerContractAdapter.ApplyWire(container, wire.ProcessedContainer);
            }

            return wire.Success;
        }

        /// <summary>
        /// Delegates to the server-side <c>ProcessContainer</c> operation and applies the returned container, if any,
        /// onto the caller's container. Callers needing validation results should prefer
        /// <see cref="ProcessContainer(IPaySuperannuationContainer, out IEnumerable{IValidationResult}, out Nullable{int})"/>.
        /// </summary>
        public void ProcessContainer(IPaySuperannuationContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");

            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .ProcessContainer(PaySuperannuationContainerContractAdapter.ToWire(container));

            // A null reply leaves the caller's container unchanged.
            if (wire != null)
            {
                PaySuperannuationContainerContractAdapter.ApplyWire(container, wire);
            }
        }

        /// <summary>
        /// Unlike ProcessContainer, this does not write onto the caller's container. The processed
        /// state comes back as a new composite built by ApplyWire, or null when the reply has no
        /// composite. Results are bound the same way as in ProcessContainer.
        /// </summary>
        public ICompositeObject<IPaySuperannuationContainer> ProcessContainerWithReset(IPaySuperannuationContainer container, IEnumerable<IObjectSetVersion> clientCacheState, out IEnumerable<IValidationResult> results)
        {
            if (container == null) throw new ArgumentNullException("container");

            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .ProcessContainerWithReset(PaySuperannuationContainerContractAdapter.ToWire(container), ObjectSetVersionContractAdapter.ToWire(clientCacheState));

            results = ValidationResultContractAdapter.ApplyWire(wire.ValidationResults, container.PaySuperannuationEvent ?? (object)container);

            return wire.Composite == null ? null : ApplyWire(wire.Composite);
        }

        public IJournalTransaction RecapJournalTransaction(IPaySuperannuationContainer container)
        {
            if (container == null) throw new ArgumentNullException("container");

            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .RecapJournalTransaction(PaySuperannuationContainerContractAdapter.ToWire(container));

            // The reply object is passed through JournalTransactionContractAdapter.RelinkParents
            // and then returned itself, with no further mapping.
            JournalTransactionContractAdapter.RelinkParents(wire);
            return wire;
        }

        public ISuperBatchPayment AuthorisePayment(ISuperBatchPayment batchPayment)
        {
            if (batchPayment == null) throw new ArgumentNullException("batchPayment");

            // Batch payments use the ToWireBatch and ApplyWireBatch pair rather than the container
            // mappings. The caller receives what ApplyWireBatch builds from the reply.
            var wire = _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .AuthorisePayment(PaySuperannuationContainerContractAdapter.ToWireBatch(batchPayment));

            return PaySuperannuationContainerContractAdapter.ApplyWireBatch(wire);
        }

        public void GetSuperServiceBatchValidationError(IGetBatchValidationContainer containerToFetchValidation)
        {
            if (containerToFetchValidation == null) throw new ArgumentNullException("containerToFetchValidation");

            // Nothing from this call is returned to the caller; the method only forwards the
            // container in wire form.
            _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>()
                .GetSuperServiceBatchValidationError(PaySuperannuationContainerContractAdapter.ToWire(containerToFetchValidation));
        }

        public LiveSuperServiceRegisterStatus CheckAndUpdateLiveSuperRegistrationStatus()
        {
            // The status enum comes straight from the channel without an adapter. The same holds
            // for CheckAvailabilityOfSuperService below.
            return _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>().CheckAndUpdateLiveSuperRegistrationStatus();
        }

        public LiveSuperServiceAvailabilityStatus CheckAvailabilityOfSuperService()
        {
            return _channelFactory.CreateChannel<IPaySuperannuationContainerTypedWireService>().CheckAvailabilityOfSuperService();
        }

        /// <summary>
        /// Shared by all composite-returning operations. A reply without an ObjectContainer gets a
        /// new empty PaySuperannuationContainer, so the envelope still wraps a container object.
        /// </summary>
        private static ICompositeObject<IPaySuperannuationContainer> ApplyWire(PaySuperannuationContainerCompositeDto wire)
        {
            var container = wire.ObjectContainer == null
                ? (IPaySuperannuationContainer)new PaySuperannuationContainer()
                : PaySuperannuationContainerContractAdapter.ApplyWire(wire.ObjectContainer);

            return CompositeEnvelopeContractAdapter.ApplyEnvelope(wire, container);
        }
    }
}
