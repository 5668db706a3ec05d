/*
 * Sends deduction payroll category container requests over a typed-wire channel and turns the
 * replies back into local objects. Each public operation asks the channel factory for a new
 * channel to IDeductionPayrollCategoryContainerTypedWireService, converts its arguments with the
 * contract adapters and then converts the reply. Composite reads return null when the service
 * sends nothing. Both ProcessContainer overloads write the service's processed container back into
 * the caller's container object rather than returning a new one.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// Thin transport wrapper for deduction payroll category container typed-wire operations.
    /// </summary>
    public sealed class DeductionPayrollCategoryContainerClient
    {
        /// <summary>
        /// Source of the service channels; set once in the constructor and never null.
        /// </summary>
        private readonly Brivodex.ServiceModel.Proxy.IChannelFactory _channelFactory;

        public DeductionPayrollCategoryContainerClient(Brivodex.ServiceModel.Proxy.IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Convenience constructor that wraps a PayrollChannelFactory bound to the container
        /// service contract type, so callers supply only the address, context and configuration.
        /// </summary>
        public DeductionPayrollCategoryContainerClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(IDeductionPayrollCategoryContainerTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        /// <summary>
        /// Object-set versions are converted to their wire form first. A null composite reply gives
        /// null; otherwise the reply is rebuilt through ApplyWire.
        /// </summary>
        public Brivodex.ApplicationServices.Container.API.ICompositeObject<IDeductionPayrollCategoryContainer> GetCompositeObjectById(IEnumerable<IObjectSetVersion> objectSetVersions, int id)
        {
            DeductionPayrollCategoryContainerCompositeDto wire =
                _channelFactory.CreateChannel<IDeductionPayrollCategoryContainerTypedWireService>().GetCompositeObjectById(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id);
            return wire == null ? null : ApplyWire(wire);
        }

        public Brivodex.ApplicationServices.Container.API.ICompositeObject<IDeductionPayrollCategoryContainer> GetCompositeObjectNewContainer(IEnumerable<IObjectSetVersion> objectSetVersions)
        {
            DeductionPayrollCategoryContainerCompositeDto wire =
                _channelFactory.CreateChannel<IDeductionPayrollCategoryContainerTypedWireService>().GetCompositeObjectNewContainer(ObjectSetVersionContractAdapter.ToWire(objectSetVersions));
            return wire == null ? null : ApplyWire(wire);
        }

        /// <summary>
        /// Returns the service's success flag. Validation results are mapped against the
        /// container's deduction payroll category and handed back even when processing fails. The
        /// processed container is copied into the caller's container only when the call succeeded
        /// and the service returned one, so on failure the caller's object is left as it was.
        /// </summary>
        public bool ProcessContainer(IDeductionPayrollCategoryContainer container, out IEnumerable<IValidationResult> results)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            ValidationOutcomeDto outcome =
                _channelFactory.CreateChannel<IDeductionPayrollCategoryContainerTypedWireService>().ProcessContainerWithValidation(
                    DeductionPayrollCategoryContainerContractAdapter.ToWire(container));
            results = ValidationResultContractAdapter.ApplyWire(outcome.ValidationResults, container.DeductionPayrollCategory);
            if (outcome.Success && outcome.ProcessedContainer != null)
            {
                DeductionPayrollCategoryContainerContractAdapter.ApplyWire(container, outcome.ProcessedContainer);
            }

            return outcome.Success;
        }

        /// <summary>
        /// The same round trip without validation results. A non-null reply is applied onto the
        /// passed container, and a null reply leaves it unchanged.
        /// </summary>
        public void ProcessContainer(IDeductionPayrollCategoryContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException(nameof(container));
            }

            IDeductionPayrollCategoryContainer processed =
                _channelFactory.CreateChannel<IDeductionPayrollCategoryContainerTypedWireService>().ProcessContainer(
                    DeductionPayrollCategoryContainerContractAdapter.ToWire(container));
            if (processed != null)
            {
                DeductionPayrollCategoryContainerContractAdapter.ApplyWire(container, processed);
            }
        }

        /// <summary>
        /// Converts the composite's ObjectContainer first, then lets the envelope adapter wrap that
        /// container together with the rest of the composite reply.
        /// </summary>
        private static Brivodex.ApplicationServices.Container.API.ICompositeObject<IDeductionPayrollCategoryContainer> ApplyWire(DeductionPayrollCategoryContainerCompositeDto wire)
        {
            return CompositeEnvelopeContractAdapter.ApplyEnvelope(wire, DeductionPayrollCategoryContainerContractAdapter.ApplyWire(wire.ObjectContainer));
        }
    }
}
