/*
 * Calls the remote pay employee template container service and converts between local container
 * objects and its wire form. Each public method asks the held channel factory for a new channel,
 * converts its arguments through the contract adapters, makes one service call and maps the reply
 * back. The read methods return null when the service returns nothing, and otherwise wrap the
 * converted container in the reply's envelope through ApplyWire. Both ProcessContainer overloads
 * write the service's processed container back into the caller's object, so the object passed in
 * can be changed in place. The channel factory is the only state and is fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using ApplicationServicesContainer = VALNEVIK.Brivodex.ApplicationServices.Container;
using CoreValidation = VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// TypedWire client for the pay employee template container service.
    /// </summary>
    public sealed class PayEmployeeTemplateContainerClient
    {
        /// <summary>
        /// Set once by a constructor and never null after it; every method takes its channel from
        /// here.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public PayEmployeeTemplateContainerClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Builds the channel factory for IPayEmployeeTemplateContainerTypedWireService, the same
        /// contract type every method later requests from CreateChannel.
        /// </summary>
        public PayEmployeeTemplateContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayEmployeeTemplateContainerTypedWireChannelFactory(
                webServicesBaseAddress,
                typeof(IPayEmployeeTemplateContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public ICompositeObject<ApplicationServicesContainer.API.IPayEmployeeTemplateContainer> GetCompositeObject(
            IEnumerable<IObjectSetVersion> setVersions)
        {
            // The caller's set versions are converted to wire form before the call; the reply is a
            // composite DTO or null.
            var wire = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .GetCompositeObject(ObjectSetVersionContractAdapter.ToWire(setVersions));

            // A null reply maps to a null result, not an empty composite object; the other read
            // methods below follow the same rule.
            if (wire != null)
            {
                return ApplyWire(wire);
            }

            return null;
        }

        /// <summary>
        /// Same flow as the overload above, but no set versions are sent.
        /// </summary>
        public ICompositeObject<ApplicationServicesContainer.API.IPayEmployeeTemplateContainer> GetCompositeObject()
        {
            var wire = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .GetCompositeObject();

            if (wire != null)
            {
                return ApplyWire(wire);
            }

            return null;
        }

        /// <summary>
        /// The id goes to the service unchecked, so any value, including zero or a negative number,
        /// reaches the remote call.
        /// </summary>
        public ICompositeObject<ApplicationServicesContainer.API.IPayEmployeeTemplateContainer> GetCompositeObjectById(
            IEnumerable<IObjectSetVersion> objectSetVersions,
            int id)
        {
            var wire = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id);

            if (wire != null)
            {
                return ApplyWire(wire);
            }

            return null;
        }

        /// <summary>
        /// Requests the composite for a new container; the reply gets the same null-to-null rule
        /// and ApplyWire conversion as the reads above.
        /// </summary>
        public ICompositeObject<ApplicationServicesContainer.API.IPayEmployeeTemplateContainer> GetCompositeObjectNewContainer(
            IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            var wire = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(objectSetVersions));

            if (wire != null)
            {
                return ApplyWire(wire);
            }

            return null;
        }

        public bool ProcessContainer(
            ApplicationServicesContainer.API.IPayEmployeeTemplateContainer container,
            out IEnumerable<IValidationResult> results)
        {
            // Rejected before any conversion or remote call, because both ToWire and the
            // validation mapping below read from the container.
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            var wireContainer = PayEmployeeTemplateContainerContractAdapter.ToWire(container);
            var wireResult = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .ProcessContainerWithValidation(wireContainer);

            // The out results are set whether or not processing succeeded. The mapping runs before
            // ApplyWire below, so it uses the EmployeePaymentTemplate the container held before
            // the processed copy is applied.
            results = ValidationResultContractAdapter.ApplyWire(
                wireResult.ValidationResults,
                container.EmployeePaymentTemplate);

            // The caller's container is overwritten only when the service reports success and
            // returns a container; on failure it keeps its local values. For example, Success true
            // with a null ProcessedContainer leaves the container untouched but still returns
            // true.
            if (wireResult.Success && wireResult.ProcessedContainer != null)
            {
                PayEmployeeTemplateContainerContractAdapter.ApplyWire(container, wireResult.ProcessedContainer);
            }

            return wireResult.Success;
        }

        /// <summary>
        /// Has no success flag, so any non-null processed container is copied back into the
        /// caller's object.
        /// </summary>
        public void ProcessContainer(ApplicationServicesContainer.API.IPayEmployeeTemplateContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            var wireContainer = PayEmployeeTemplateContainerContractAdapter.ToWire(container);
            var processed = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .ProcessContainer(wireContainer);

            if (processed != null)
            {
                PayEmployeeTemplateContainerContractAdapter.ApplyWire(container, processed);
            }
        }

        public void UpdateEmployeePaymentDetails(
            int employeeId,
            PayMethod payMethod,
            IDictionary<int, IEmployeePaymentTemplateAllocation> employeePaymentTemplateAllocations)
        {
            var channel = _channelFactory.CreateChannel<IPayEmployeeTemplateContainerTypedWireService>();

            // A null dictionary is sent as null. Otherwise entries with null values are dropped,
            // and the rest are converted with their keys kept: {1: a, 2: null} is sent as {1:
            // wire(a)}.
            IDictionary<int, IEmployeePaymentTemplateAllocation> wireAllocations = employeePaymentTemplateAllocations == null
                ? null
                : employeePaymentTemplateAllocations
                    .Where(pair => pair.Value != null)
                    .ToDictionary(pair => pair.Key, pair => EmployeePaymentTemplateContractAdapter.ToWireAllocation(pair.Value));

            channel.UpdateEmployeePaymentDetails(employeeId, payMethod, wireAllocations);
        }

        public IJournalTransaction GetEmployeePaymentJournalTransaction(
            ApplicationServicesContainer.API.IPayEmployeeTemplateContainer paymentTemplate)
        {
            if (paymentTemplate == null)
            {
                throw new ArgumentNullException("paymentTemplate");
            }

            var wireContainer = PayEmployeeTemplateContainerContractAdapter.ToWire(paymentTemplate);
            var journalTransaction = _channelFactory
                .CreateChannel<IPayEmployeeTemplateContainerTypedWireService>()
                .GetEmployeePaymentJournalTransaction(wireContainer);

            // The returned transaction passes through RelinkParents before it is handed back; this
            // is the only adapter step applied to this reply.
            JournalTransactionContractAdapter.RelinkParents(journalTransaction);
            return journalTransaction;
        }

        /// <summary>
        /// Shared by the four read methods. The inner ObjectContainer is converted first, then
        /// wrapped with the envelope data from the same DTO. Each caller checks that the wire is
        /// non-null before calling this.
        /// </summary>
        private static ICompositeObject<ApplicationServicesContainer.API.IPayEmployeeTemplateContainer> ApplyWire(
            PayEmployeeTemplateContainerCompositeDto wire)
        {
            var legacy = PayEmployeeTemplateContainerContractAdapter.ApplyWire(wire.ObjectContainer);
            return CompositeEnvelopeContractAdapter.ApplyEnvelope<ApplicationServicesContainer.API.IPayEmployeeTemplateContainer>(wire, legacy);
        }
    }
}
