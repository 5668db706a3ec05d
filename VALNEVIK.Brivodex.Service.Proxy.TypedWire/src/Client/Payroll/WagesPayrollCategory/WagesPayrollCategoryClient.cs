/*
 * Gives client code typed calls to the wages payroll category service. Each method asks the
 * channel factory for a fresh service channel and forwards one call. Methods that send an item
 * first turn it into a wire copy with ToWire. Validation methods pass the returned results through
 * ValidationResultContractAdapter together with the original item.
 * WagesPayrollCategoryClientFactory builds a client from a company file by deriving the base
 * address, service context and configuration from it.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.WagesPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.WagesPayrollCategory
{
    public sealed class WagesPayrollCategoryClient
    {
        private readonly IChannelFactory _channelFactory;

        public WagesPayrollCategoryClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Builds a PayrollChannelFactory bound to the wages service contract type and hands it to
        /// the primary constructor.
        /// </summary>
        public WagesPayrollCategoryClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(IWagesPayrollCategoryTypedWireService), serviceContext, configurationHelper))
        {
        }

        public IWagesPayrollCategory GetNewItem()
        {
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().GetNewItem();
        }

        public IWagesPayrollCategory GetItemById(Int32 id)
        {
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().GetItemById(id);
        }

        public IWagesPayrollCategory GetSystemHourlyWages()
        {
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().GetSystemHourlyWages();
        }

        public IWagesPayrollCategory GetSystemSalaryWages()
        {
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().GetSystemSalaryWages();
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            // A null reply from the service becomes an empty array, so callers can enumerate the
            // result without a null check.
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().GetValidationRules(objectTypeAssemblyQualifiedName) ?? new IBusinessRuleDescriptor[0];
        }

        public IEnumerable<IValidationResult> PreUpdateValidation(IWagesPayrollCategory item)
        {
            if (item == null) throw new ArgumentNullException("item");
            IEnumerable<IValidationResult> results = _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().PreUpdateValidation(ToWire(item));
            // The caller's item, not the wire copy, is passed to the result mapping, so results
            // are mapped against the object the caller holds.
            return ValidationResultContractAdapter.ApplyWire(results, item);
        }

        public IEnumerable<IValidationResult> Validate(IWagesPayrollCategory item, IEnumerable<String> propertyNames)
        {
            if (item == null) throw new ArgumentNullException("item");
            IWagesPayrollCategoryTypedWireService channel = _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>();
            // A null property list selects the service overload that validates the whole item;
            // otherwise only the named properties are sent.
            IEnumerable<IValidationResult> results = propertyNames == null ? channel.Validate(ToWire(item)) : channel.Validate(ToWire(item), propertyNames);
            return ValidationResultContractAdapter.ApplyWire(results, item, propertyNames);
        }

        public IEnumerable<IValidationResult> Validate(IWagesPayrollCategory item)
        {
            // The cast makes the call resolve to the list overload with a null list, which
            // validates every property.
            return Validate(item, (IEnumerable<String>)null);
        }

        public IEnumerable<IValidationResult> Validate(IWagesPayrollCategory item, String propertyName)
        {
            if (item == null) throw new ArgumentNullException("item");
            IEnumerable<IValidationResult> results = _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().Validate(ToWire(item), propertyName);
            // The single name is wrapped in a one-element array, so the result mapping gets the
            // same list form as the multi-property overload.
            return ValidationResultContractAdapter.ApplyWire(results, item, new String[] { propertyName });
        }

        public IWagesPayrollCategory UpdateItem(IWagesPayrollCategory item)
        {
            if (item == null) throw new ArgumentNullException("item");
            // Returns the object the service sends back as is. Unlike validation results, it is
            // not mapped through an adapter.
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().UpdateItem(ToWire(item));
        }

        public IWagesPayrollCategory InsertItem(IWagesPayrollCategory item)
        {
            if (item == null) throw new ArgumentNullException("item");
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().InsertItem(ToWire(item));
        }

        public ValidationOutcomeDto InsertItemWithValidation(IWagesPayrollCategory item)
        {
            if (item == null) throw new ArgumentNullException("item");
            return _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().InsertItemWithValidation(ToWire(item));
        }

        public void DeleteItem(Int32 itemToDelete)
        {
            _channelFactory.CreateChannel<IWagesPayrollCategoryTypedWireService>().DeleteItem(itemToDelete);
        }

        /// <summary>
        /// Every caller checks item for null first, so no check is repeated here.
        /// ExemptPayrollCategories is excluded from the general copy and then rebuilt. If the wire
        /// copy has no list, the exempt references are left off. Otherwise the list is cleared, and
        /// a wire copy of each non-null reference is added.
        /// </summary>
        private static IWagesPayrollCategory ToWire(IWagesPayrollCategory item)
        {
            IWagesPayrollCategory wire = TypedWirePropertyCopier.CreateWire<IWagesPayrollCategory>(
                item,
                new HashSet<String>(StringComparer.Ordinal) { "ExemptPayrollCategories" }
            );

            if (wire.ExemptPayrollCategories == null) return wire;
            wire.ExemptPayrollCategories.Clear();
            if (item.ExemptPayrollCategories == null) return wire;

            foreach (VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef exempt in item.ExemptPayrollCategories)
            {
                if (exempt == null) continue;
                wire.ExemptPayrollCategories.Add(TypedWirePropertyCopier.CreateWire<VALNEVIK.Brivodex.API.ValueObjects.IWagesExemptPayrollCategoryRef>(exempt, null));
            }

            return wire;
        }

    }

    public static class WagesPayrollCategoryClientFactory
    {
        /// <summary>
        /// Both the company file and its Application must be present, because the base address is
        /// derived from them. Configuration comes from the shared ConfigurationHelper.Instance.
        /// </summary>
        public static WagesPayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException("companyFile");
            if (companyFile.Application == null) throw new InvalidOperationException("Company file application is required.");
            return new WagesPayrollCategoryClient(
                PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile),
                TypedWireClientServiceContext.From(companyFile),
                ConfigurationHelper.Instance
            );
        }
    }
}
