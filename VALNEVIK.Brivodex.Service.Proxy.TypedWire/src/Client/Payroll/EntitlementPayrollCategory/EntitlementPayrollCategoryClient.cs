/*
 * Gives callers a typed client for entitlement payroll categories that forwards each call to a
 * remote service channel. Every method asks the shared channel factory for a channel of the
 * entitlement category contract at call time, and no channel is stored between calls. Categories
 * go out through the client adapter's ToWire copy and come back through FromWire. Validation
 * results are mapped back onto the caller's own category object. Array lookups turn a null reply
 * into an empty array.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory
{
    using System;
    using System.Collections.Generic;
    using VALNEVIK.Brivodex.API.Core.Validation;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
    using VALNEVIK.Brivodex.ServiceModel.Proxy;
    using VALNEVIK.Brivodex.Utilities.Context;
    using VALNEVIK.Brivodex.Utilities.ServiceContext;

    public sealed class EntitlementPayrollCategoryClient
    {
        /// <summary>
        /// Source of a service channel for each call; set once in a constructor and never null
        /// after construction.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public EntitlementPayrollCategoryClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }

        /// <summary>
        /// Builds a payroll channel factory bound to the service contract type and passes it to the
        /// first constructor, so that constructor's null check applies here too.
        /// </summary>
        public EntitlementPayrollCategoryClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IEntitlementPayrollCategoryTypedWireService), serviceContext, configurationHelper))
        {
        }

        public IEntitlementPayrollCategory GetItemById(int id)
        {
            // FromWire turns a null reply into null and otherwise returns a copy that carries the
            // reply's UID.
            return EntitlementPayrollCategoryClientAdapter.FromWire(
                _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().GetItemById(id));
        }

        public void DeleteItem(int id)
        {
            _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().DeleteItem(id);
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int id)
        {
            return _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().DeleteItemWithValidation(id);
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            // The cast selects the overload that takes a property list, so a null list means
            // validating the whole object rather than one null-named property.
            return Validate(entity, (IEnumerable<string>)null);
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> properties)
        {
            var category = entity as IEntitlementPayrollCategory;
            // Null, or anything that is not an entitlement category, fails here before any channel
            // is requested.
            if (category == null) throw new ArgumentException("Typed category validation requires an IEntitlementPayrollCategory instance.", nameof(entity));

            var service = _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>();
            var wire = EntitlementPayrollCategoryClientAdapter.ToWire(category);
            // A null list selects the service's whole-object validation; otherwise only the named
            // properties are checked.
            var values = properties == null ? service.Validate(wire) : service.Validate(wire, properties);
            // Results are attached to the caller's category, not to the wire copy, so they point
            // at the object the caller holds.
            return TypedWire.Client.Shared.ValidationResultContractAdapter.ApplyWire(values, category, properties);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string property)
        {
            var category = entity as IEntitlementPayrollCategory;
            if (category == null) throw new ArgumentException("Typed category validation requires an IEntitlementPayrollCategory instance.", nameof(entity));

            var wire = EntitlementPayrollCategoryClientAdapter.ToWire(category);
            var values = _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().Validate(wire, property);
            // The single property is wrapped in a one-element array so the shared adapter receives
            // the same list shape as in the multi-property overload.
            return TypedWire.Client.Shared.ValidationResultContractAdapter.ApplyWire(values, category, new[] { property });
        }

        public IEntitlementCalculationBasisPayrollCategoryRef GetNewCalculationBasisPayrollCategoryRef()
        {
            return _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().GetNewCalculationBasisPayrollCategoryRef();
        }

        public IEntitlementExemptPayrollCategoryRef GetNewExemptionPayrollCategoryRef()
        {
            return _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().GetNewExemptionPayrollCategoryRef();
        }

        public IEntitlementExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            return _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().GetAllAllowableExemptions()
                ?? new IEntitlementExemptPayrollCategorySummary[0];
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            return _channelFactory.CreateChannel<IEntitlementPayrollCategoryTypedWireService>().GetValidationRules(objectTypeAssemblyQualifiedName)
                ?? new IBusinessRuleDescriptor[0];
        }
    }
}
