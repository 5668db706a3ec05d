/*
 * Adapts the superannuation payroll category container contract to a remote typed-wire service.
 * Every operation asks the stored channel factory for a new channel, converts its arguments to
 * wire form through the contract adapters, calls the matching remote operation, and maps the reply
 * back to domain types. The six Get methods share ApplyGet, which turns a reply DTO into a
 * composite object or returns null. The two ProcessContainer overloads send the caller's container
 * and hand the returned wire state, together with that same container, to the adapter's ApplyWire.
 * The factory is the only state, and no call order is required.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory.Adapter;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared.Adapters;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationPayrollCategory;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory
{
    public sealed class SuperannuationPayrollCategoryContainerClient
    {
        /// <summary>
        /// The only shared state. No channel is kept between calls; each operation creates its own.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public SuperannuationPayrollCategoryContainerClient(IChannelFactory channelFactory)
        {
            // Rejecting null here lets every later CreateChannel call assume a factory is present.
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the
        /// ISuperannuationPayrollCategoryContainerTypedWireService contract type, from the base
        /// address, service context and configuration helper.
        /// </summary>
        public SuperannuationPayrollCategoryContainerClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(ISuperannuationPayrollCategoryContainerTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationExpenseServiceContainerObject(
            IEnumerable<VALNEVIK.Brivodex.API.Core.IObjectSetVersion> objectSetVersions)
        {
            // ToWire runs inside the lambda, so the object set versions are converted only after
            // ApplyGet has created the channel.
            return ApplyGet(channel => channel.GetNewSuperannuationExpenseServiceContainerObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions)));
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationDeductionAfterTaxServiceContainerObject(
            IEnumerable<VALNEVIK.Brivodex.API.Core.IObjectSetVersion> objectSetVersions)
        {
            return ApplyGet(channel => channel.GetNewSuperannuationDeductionAfterTaxServiceContainerObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions)));
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(
            IEnumerable<VALNEVIK.Brivodex.API.Core.IObjectSetVersion> objectSetVersions)
        {
            return ApplyGet(channel => channel.GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions)));
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationExpenseServiceContainerObject(
            IEnumerable<VALNEVIK.Brivodex.API.Core.IObjectSetVersion> objectSetVersions,
            int id)
        {
            // The id is forwarded unchanged; the client does no range check, so any int, including
            // zero or a negative value, reaches the service.
            return ApplyGet(channel => channel.GetByIdSuperannuationExpenseServiceContainerObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id));
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(
            IEnumerable<VALNEVIK.Brivodex.API.Core.IObjectSetVersion> objectSetVersions,
            int id)
        {
            return ApplyGet(channel => channel.GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id));
        }

        public ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(
            IEnumerable<VALNEVIK.Brivodex.API.Core.IObjectSetVersion> objectSetVersions,
            int id)
        {
            return ApplyGet(channel => channel.GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(ObjectSetVersionContractAdapter.ToWire(objectSetVersions), id));
        }

        /// <summary>
        /// Returns outcome.Success. The out results are always assigned from the reply's validation
        /// results, mapped against container.SuperannuationPayrollCategory, so a caller sees
        /// failure reasons even when false is returned.
        /// </summary>
        public bool ProcessContainer(ISuperannuationPayrollCategoryContainer container, out IEnumerable<IValidationResult> results)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            ISuperannuationPayrollCategoryContainerTypedWireService channel = _channelFactory.CreateChannel<ISuperannuationPayrollCategoryContainerTypedWireService>();
            ValidationOutcomeDto outcome = channel.ProcessContainerWithValidation(
                SuperannuationPayrollCategoryContainerContractAdapter.ToWire(container));
            // The results are mapped before ApplyWire runs, so they are bound to the
            // SuperannuationPayrollCategory the container held when it was sent.
            results = ValidationResultContractAdapter.ApplyWire(outcome.ValidationResults, container.SuperannuationPayrollCategory);
            // Both conditions must hold. A failed outcome leaves the caller's container untouched,
            // and so does a success whose ProcessedContainer is null.
            if (outcome.Success && outcome.ProcessedContainer != null)
            {
                SuperannuationPayrollCategoryContainerContractAdapter.ApplyWire(container, outcome.ProcessedContainer);
            }

            return outcome.Success;
        }

        /// <summary>
        /// Has no validation channel. Exceptions from the remote call propagate, and a null reply
        /// leaves the container as it was.
        /// </summary>
        public void ProcessContainer(ISuperannuationPayrollCategoryContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            ISuperannuationPayrollCategoryContainerTypedWireService channel = _channelFactory.CreateChannel<ISuperannuationPayrollCategoryContainerTypedWireService>();
            ISuperannuationPayrollCategoryContainer processed = channel.ProcessContainer(SuperannuationPayrollCategoryContainerContractAdapter.ToWire(container));
            if (processed != null)
            {
                SuperannuationPayrollCategoryContainerContractAdapter.ApplyWire(container, processed);
            }
        }

        /// <summary>
        /// Shared by all six Get methods. Example: when the service replies with null, the caller
        /// receives null rather than an empty composite. Otherwise dto.ObjectContainer is converted
        /// to a domain container, and CompositeEnvelopeContractAdapter pairs it with the envelope
        /// data carried on the same dto.
        /// </summary>
        private ICompositeObject<ISuperannuationPayrollCategoryContainer> ApplyGet(
            Func<ISuperannuationPayrollCategoryContainerTypedWireService, SuperannuationPayrollCategoryContainerCompositeDto> call)
        {
            ISuperannuationPayrollCategoryContainerTypedWireService channel = _channelFactory.CreateChannel<ISuperannuationPayrollCategoryContainerTypedWireService>();
            SuperannuationPayrollCategoryContainerCompositeDto dto = call(channel);
            if (dto == null)
            {
                return null;
            }

            return CompositeEnvelopeContractAdapter.ApplyEnvelope(
                dto,
                SuperannuationPayrollCategoryContainerContractAdapter.ApplyWire(dto.ObjectContainer));
        }
    }
}
