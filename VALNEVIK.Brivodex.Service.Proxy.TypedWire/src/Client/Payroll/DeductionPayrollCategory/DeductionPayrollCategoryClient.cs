/*
 * Forwards deduction payroll category operations to the deduction typed-wire service contract.
 * Each public method gets a channel for that contract from the injected factory and makes one call
 * on it. Entities cross the boundary through DeductionPayrollCategoryClientAdapter: GetItemById
 * maps the returned wire object with FromWire, and Validate maps the local entity with ToWire.
 * Wire validation results then pass through the shared ValidationResultContractAdapter. Deletes
 * and the reference getters return what the channel returns unchanged, and GetValidationRules
 * replaces a null reply with an empty array.
 */
using System;
using System.Collections.Generic;

using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    public sealed class DeductionPayrollCategoryClient
    {
        private readonly IChannelFactory channelFactory;

        /// <summary>
        /// A null factory is rejected here, so every later method can call CreateChannel without
        /// its own null check.
        /// </summary>
        public DeductionPayrollCategoryClient(IChannelFactory channelFactory)
        {
            this.channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the deduction typed-wire contract type from the
        /// given base address, service context and configuration helper, then defers to the
        /// injecting constructor.
        /// </summary>
        public DeductionPayrollCategoryClient(
            Uri webServicesBaseAddress,
            IServiceContext serviceContext,
            IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(
                webServicesBaseAddress,
                typeof(Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService),
                serviceContext,
                configurationHelper))
        {
        }

        public IDeductionPayrollCategory GetItemById(int id) =>
            DeductionPayrollCategoryClientAdapter.FromWire(
                this.channelFactory.CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>().GetItemById(id));

        public void DeleteItem(int itemToDelete) =>
            this.channelFactory
                .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>()
                .DeleteItem(itemToDelete);

        /// <summary>
        /// Returns the service's outcome DTO as is; unlike DeleteItem, the result is not converted
        /// to local validation results here.
        /// </summary>
        public Contract.Payroll.DeductionPayrollCategory.ValidationOutcomeDto DeleteItemWithValidation(
            int itemToDelete) =>
            this.channelFactory
                .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>()
                .DeleteItemWithValidation(itemToDelete);

        /// <summary>
        /// The null is cast so overload resolution picks the sequence overload, where a null list
        /// selects the whole-entity Validate call on the channel.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity) => this.Validate(entity, (IEnumerable<string>)null);

        public IEnumerable<IValidationResult> Validate(
            object entity,
            IEnumerable<string> propertyNames)
        {
            // Only IDeductionPayrollCategory instances are accepted; anything else, including
            // null, fails with ArgumentException before any channel is created.
            if (!(entity is IDeductionPayrollCategory typedEntity))
            {
                throw new ArgumentException(
                    "Typed category validation requires an IDeductionPayrollCategory instance.",
                    nameof(entity));
            }

            var channel = this.channelFactory
                .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>();
            var wire = DeductionPayrollCategoryClientAdapter.ToWire(typedEntity);
            // Only a null list chooses the whole-entity call; an empty list still goes to the
            // per-property operation.
            var wireResults = propertyNames == null
                ? channel.Validate(wire)
                : channel.Validate(wire, propertyNames);

            // The adapter receives the original local entity rather than the wire copy, together
            // with the same property names that were sent.
            return Client.Shared.ValidationResultContractAdapter.ApplyWire(
                wireResults,
                typedEntity,
                propertyNames);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            if (!(entity is IDeductionPayrollCategory typedEntity))
            {
                throw new ArgumentException(
                    "Typed deduction payroll category validation requires an IDeductionPayrollCategory instance.",
                    nameof(entity));
            }

            // The single name is wrapped in a one-element array for the adapter, so a null
            // propertyName becomes an array holding null rather than a null sequence.
            return Client.Shared.ValidationResultContractAdapter.ApplyWire(
                this.channelFactory
                    .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>()
                    .Validate(
                        DeductionPayrollCategoryClientAdapter.ToWire(typedEntity),
                        propertyName),
                typedEntity,
                new[] { propertyName });
        }

        public IDeductionCalculationBasisPayrollCategoryRef GetNewDeductionCalculationBasisPayrollCategoryRef() =>
            this.channelFactory
                .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>()
                .GetNewDeductionCalculationBasisPayrollCategoryRef();

        public IDeductionLimitPayrollCategoryRef GetNewDeductionLimitPayrollCategoryRef() =>
            this.channelFactory
                .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>()
                .GetNewDeductionLimitPayrollCategoryRef();

        /// <summary>
        /// A null reply from the service becomes an empty array, so callers can enumerate the
        /// result without a null check.
        /// </summary>
        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName) =>
            this.channelFactory
                .CreateChannel<Contract.Payroll.DeductionPayrollCategory.IDeductionPayrollCategoryTypedWireService>()
                .GetValidationRules(objectTypeAssemblyQualifiedName)
            ?? Array.Empty<IBusinessRuleDescriptor>();
    }
}
