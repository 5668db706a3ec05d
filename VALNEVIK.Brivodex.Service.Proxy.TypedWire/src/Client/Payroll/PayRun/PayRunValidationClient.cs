/*
 * Sends pay run entities to a remote validation service and turns the replies back into validation
 * results. Each Validate call opens a new channel from the stored channel factory, converts the
 * entity into its wire form with ToOrderedEntity, calls the matching remote Validate overload, and
 * passes the reply through ValidationResultContractAdapter.ApplyWire together with the original
 * entity before copying it into an array. The companion factory class builds the client from a
 * company file by deriving the base address, service context and configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    public sealed class PayRunValidationClient
    {
        /// <summary>
        /// The only state; because a channel is created per call, nothing from one call carries
        /// over to the next.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public PayRunValidationClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Binds the channel factory to the pay run validation contract type, so channels created
        /// later target that service.
        /// </summary>
        public PayRunValidationClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IPayRunValidationTypedWireService), serviceContext, configurationHelper))
        {
        }

        public IValidationResult[] Validate(IDomainObject entity)
        {
            var channel = _channelFactory.CreateChannel<IPayRunValidationTypedWireService>();
            // ApplyWire is given the original entity, not its wire form, so the returned results
            // can be related back to the object the caller passed.
            return ValidationResultContractAdapter.ApplyWire(channel.Validate(ToOrderedEntity(entity)), entity).ToArray();
        }

        public IValidationResult[] Validate(IDomainObject entity, string propertyName)
        {
            var channel = _channelFactory.CreateChannel<IPayRunValidationTypedWireService>();
            // The single property name is wrapped in a one-element array so ApplyWire can use the
            // same list-based overload as the multi-property call.
            return ValidationResultContractAdapter.ApplyWire(channel.Validate(ToOrderedEntity(entity), propertyName), entity, new[] { propertyName }).ToArray();
        }

        public IValidationResult[] Validate(IDomainObject entity, IEnumerable<string> propertyNames)
        {
            var channel = _channelFactory.CreateChannel<IPayRunValidationTypedWireService>();
            return ValidationResultContractAdapter.ApplyWire(channel.Validate(ToOrderedEntity(entity), propertyNames), entity, propertyNames).ToArray();
        }

        /// <summary>
        /// Type checks run in order and the first match wins, so an entity that implements more
        /// than one of these interfaces is converted as a template before a template line, and as
        /// either before pay run parameters. Any other entity, and null, is sent as is.
        /// </summary>
        private static object ToOrderedEntity(IDomainObject entity)
        {
            if (entity == null)
            {
                return null;
            }

            if (entity is IEmployeePaymentTemplate employeePaymentTemplate)
            {
                return EmployeePaymentTemplateContractAdapter.ToWire(employeePaymentTemplate);
            }

            if (entity is IEmployeePaymentTemplateLineBase employeePaymentTemplateLine)
            {
                return EmployeePaymentTemplateContractAdapter.ToWireLine(employeePaymentTemplateLine);
            }

            if (entity is IPayRunParameters payRunParameters)
            {
                return PayRunContainerContractAdapter.ToWireParameters(payRunParameters);
            }

            return entity;
        }
    }

    /// <summary>
    /// Checks that the company file and its application exist before using them, so a missing
    /// application fails with InvalidOperationException here rather than inside the base address
    /// code.
    /// </summary>
    public static class PayRunValidationClientFactory
    {
        public static PayRunValidationClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null)
            {
                throw new ArgumentNullException(nameof(companyFile));
            }

            if (companyFile.Application == null)
            {
                throw new InvalidOperationException("Company file application is required.");
            }

            return new PayRunValidationClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance);
        }
    }
}
