/*
 * Calls the superannuation fund TypedWire service through channels from an IChannelFactory,
 * creating a new channel for every call rather than keeping one. Funds are converted with
 * SuperannuationFundClientAdapter: incoming results become dynamic copies, and outgoing funds are
 * sent without their UID. The Validate paths first require an ISuperannuationFund, then send its
 * wire copy and map the results back against the local fund. SuperannuationFundClientFactory
 * builds a client for a company file from that file's base address and service context, together
 * with the shared ConfigurationHelper.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    public sealed class SuperannuationFundClient
    {
        private readonly IChannelFactory _channelFactory;

        /// <summary>
        /// The channel factory is the client's only state, and this constructor lets a prepared
        /// factory be supplied.
        /// </summary>
        public SuperannuationFundClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// This constructor builds a PayrollChannelFactory bound to the
        /// ISuperannuationFundTypedWireService contract at the given base address.
        /// </summary>
        public SuperannuationFundClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(ISuperannuationFundTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        /// <summary>
        /// The reply passes through FromWire, so the caller receives a dynamic copy, or null when
        /// the service returns null.
        /// </summary>
        public ISuperannuationFund? GetItemById(int id)
        {
            return SuperannuationFundClientAdapter.FromWire(
                _channelFactory.CreateChannel<ISuperannuationFundTypedWireService>().GetItemById(id));
        }

        public ISuperannuationFund? GetNewItem()
        {
            return SuperannuationFundClientAdapter.FromWire(
                _channelFactory.CreateChannel<ISuperannuationFundTypedWireService>().GetNewItem());
        }

        public void DeleteItem(int id)
        {
            _channelFactory.CreateChannel<ISuperannuationFundTypedWireService>().DeleteItem(id);
        }

        /// <summary>
        /// The outcome DTO is returned unconverted, leaving any result mapping to the caller.
        /// </summary>
        public ValidationOutcomeDto DeleteItemWithValidation(int id)
        {
            return _channelFactory.CreateChannel<ISuperannuationFundTypedWireService>().DeleteItemWithValidation(id);
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            // The cast picks the IEnumerable<string> overload. A bare null would be ambiguous
            // between that overload and the single-string one.
            return Validate(entity, (IEnumerable<string>?)null);
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string>? properties)
        {
            var fund = RequireFund(entity);
            var channel = _channelFactory.CreateChannel<ISuperannuationFundTypedWireService>();
            // A null property list selects the whole-object validation, and a non-null list
            // restricts validation to those properties.
            IEnumerable<IValidationResult>? results = properties is null
                ? channel.Validate(SuperannuationFundClientAdapter.ToWire(fund))
                : channel.Validate(SuperannuationFundClientAdapter.ToWire(fund), properties);

            // The local fund, not its wire copy, is given to the adapter together with the
            // requested properties.
            return ValidationResultContractAdapter.ApplyWire(results, fund, properties);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string property)
        {
            var fund = RequireFund(entity);
            var results = _channelFactory
                .CreateChannel<ISuperannuationFundTypedWireService>()
                .Validate(SuperannuationFundClientAdapter.ToWire(fund), property);
            // The single property is wrapped in a one-element array so that it uses the same
            // ApplyWire form as the list overload.
            return ValidationResultContractAdapter.ApplyWire(results, fund, new[] { property });
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            // A null reply becomes an empty array, and the descriptors are returned without
            // conversion.
            return _channelFactory
                       .CreateChannel<ISuperannuationFundTypedWireService>()
                       .GetValidationRules(objectTypeAssemblyQualifiedName)
                   ?? Array.Empty<IBusinessRuleDescriptor>();
        }

        private static ISuperannuationFund RequireFund(object entity)
        {
            // A null entity also fails this pattern, so null raises ArgumentException rather than
            // ArgumentNullException.
            if (entity is not ISuperannuationFund fund)
            {
                throw new ArgumentException(
                    "Typed superannuation fund validation requires an ISuperannuationFund instance.",
                    nameof(entity));
            }

            return fund;
        }
    }

    public static class SuperannuationFundClientFactory
    {
        public static SuperannuationFundClient Create(VALNEVIK.Brivodex.API.Core.ICompanyFile companyFile)
        {
            if (companyFile is null)
                throw new ArgumentNullException(nameof(companyFile));

            // Application is checked before use because CreateBaseAddress takes it as an argument.
            if (companyFile.Application is null)
                throw new InvalidOperationException("Company file application is required.");

            return new SuperannuationFundClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
