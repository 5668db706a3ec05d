/*
 * Gives callers a typed client for after-tax superannuation deduction payroll categories, turning
 * each operation into a call on the
 * ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService contract. Every method asks the
 * shared channel factory for a channel, sends the request, and passes the reply through
 * SuperannuationPayrollCategoryClientAdapter, so callers get local entity and value-object types
 * rather than wire ones. Entities go out through ToWire and come back through FromWire. Validation
 * replies go to ValidationResultContractAdapter together with the item and property names that
 * were checked. Array results that come back null are replaced with empty arrays, so the
 * array-returning methods never hand null to a caller.
 */
using System;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionAfterTaxPayrollCategory;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionAfterTaxPayrollCategory
{
    public sealed class SuperannuationDeductionAfterTaxPayrollCategoryClient
    {
        /// <summary>
        /// The client's only state, set once by a constructor; each method opens its own channel
        /// from it, so the client keeps no channel between calls.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public SuperannuationDeductionAfterTaxPayrollCategoryClient(IChannelFactory channelFactory)
        {
            // A null factory is rejected here, so every later method can call CreateChannel
            // without checking it.
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the after-tax deduction contract type, then
        /// hands it to the constructor above, which does the null check.
        /// </summary>
        public SuperannuationDeductionAfterTaxPayrollCategoryClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ISuperannuationDeductionAfterTaxPayrollCategory GetItemById(int id)
        {
            // Fetches by id and turns the wire entity into the local interface type through
            // FromWire.
            return SuperannuationPayrollCategoryClientAdapter.FromWire<ISuperannuationDeductionAfterTaxPayrollCategory>(
                _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                    .GetItemById(id));
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            // A null rule list from the service becomes an empty array, so callers can enumerate
            // the result without checking for null.
            return _channelFactory
                .CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                .GetValidationRules(objectTypeAssemblyQualifiedName) ?? new IBusinessRuleDescriptor[0];
        }

        public System.Collections.Generic.IEnumerable<IValidationResult> Validate(ISuperannuationDeductionAfterTaxPayrollCategory item, System.Collections.Generic.IEnumerable<string> propertyNames)
        {
            // Checked before any channel is created, so a null item fails locally and no remote
            // call is made.
            if (item == null) throw new ArgumentNullException("item");
            var channel = _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>();
            // The contract overload depends on whether names were given: a null list validates the
            // whole item, otherwise only the named properties. ApplyWire receives the wire results
            // along with the original item and the same names, null included.
            return ValidationResultContractAdapter.ApplyWire(propertyNames == null
                ? channel.Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionAfterTaxPayrollCategory>(item))
                : channel.Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionAfterTaxPayrollCategory>(item), propertyNames), item, propertyNames);
        }

        public System.Collections.Generic.IEnumerable<IValidationResult> Validate(ISuperannuationDeductionAfterTaxPayrollCategory item)
        {
            // The cast selects the IEnumerable<string> overload. A bare null literal would be
            // ambiguous between it and the string overload, so this is how the whole-item path is
            // reached.
            return Validate(item, (System.Collections.Generic.IEnumerable<string>)null);
        }

        public System.Collections.Generic.IEnumerable<IValidationResult> Validate(ISuperannuationDeductionAfterTaxPayrollCategory item, string propertyName)
        {
            if (item == null) throw new ArgumentNullException("item");
            // The single name is wrapped in a one-element array for ApplyWire; a null propertyName
            // still gives an array holding one null entry.
            return ValidationResultContractAdapter.ApplyWire(
                _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                    .Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionAfterTaxPayrollCategory>(item), propertyName),
                item,
                new[] { propertyName });
        }

        public void DeleteItem(int itemToDelete)
        {
            // Sends the delete and reports nothing back; DeleteItemWithValidation below is the
            // variant that returns an outcome.
            _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                .DeleteItem(itemToDelete);
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            return _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                .DeleteItemWithValidation(itemToDelete);
        }

        public ISuperannuationDeductionAfterTaxPayrollCategory UpdateItem(ISuperannuationDeductionAfterTaxPayrollCategory item)
        {
            // Round trip: the item goes out through ToWire, and the service's reply comes back
            // through FromWire. The caller receives that converted reply, not the argument it
            // passed in.
            if (item == null) throw new ArgumentNullException("item");
            return SuperannuationPayrollCategoryClientAdapter.FromWire<ISuperannuationDeductionAfterTaxPayrollCategory>(
                _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                    .UpdateItem(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionAfterTaxPayrollCategory>(item)));
        }

        public API.ValueObjects.ISuperannuationCalculationBasisPayrollCategoryRef
            GetNewSuperannuationCalculationBasisPayrollCategoryRef()
        {
            return SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationCalculationBasisPayrollCategoryRef>(
                _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                    .GetNewSuperannuationCalculationBasisPayrollCategoryRef());
        }

        public API.ValueObjects.ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef()
        {
            return SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationLimitPayrollCategoryRef>(
                _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                    .GetNewSuperannuationLimitPayrollCategoryRef());
        }

        public API.ValueObjects.ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef()
        {
            // Unlike the other two ref getters, this one passes the converted ref through
            // TypedWireExemptPayrollCategoryRefEquality.ForDesktopContains before returning it.
            return TypedWireExemptPayrollCategoryRefEquality.ForDesktopContains(
                SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationExemptPayrollCategoryRef>(
                    _channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                        .GetNewSuperannuationExemptPayrollCategoryRef()));
        }

        public API.ValueObjects.ISuperannuationExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            // A null reply becomes an empty array before conversion, so the result is never null.
            // For example, a reply of two summaries gives a two-element array, each element mapped
            // by ToLocal in order.
            return (_channelFactory.CreateChannel<ISuperannuationDeductionAfterTaxPayrollCategoryTypedWireService>()
                .GetAllAllowableExemptions() ??
                    new API.ValueObjects.ISuperannuationExemptPayrollCategorySummary[0])
                .Select(SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationExemptPayrollCategorySummary>)
                .ToArray();
        }
    }
}
