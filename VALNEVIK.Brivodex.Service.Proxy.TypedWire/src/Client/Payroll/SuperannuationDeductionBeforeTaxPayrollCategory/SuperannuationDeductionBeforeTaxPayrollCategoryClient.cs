/*
 * Calls the before-tax superannuation deduction payroll category service over a typed-wire channel
 * and turns its replies into local objects. Every call asks the channel factory for a new channel
 * of the service contract, sends arguments converted by
 * SuperannuationPayrollCategoryClientAdapter, and converts the reply back. Null arrays from the
 * service come back as empty arrays. Validation replies go through ValidationResultContractAdapter
 * together with the item and the property names asked about. The factory class at the end derives
 * the base address, service context and configuration from a company file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory
{
    /// <summary>
    /// Holds no state apart from the channel factory, so each call is independent of earlier ones.
    /// </summary>
    public sealed class SuperannuationDeductionBeforeTaxPayrollCategoryClient
    {
        private readonly IChannelFactory _channelFactory;
        public SuperannuationDeductionBeforeTaxPayrollCategoryClient(IChannelFactory channelFactory)
        {
            _channelFactory = channelFactory ?? throw new ArgumentNullException(nameof(channelFactory));
        }
        /// <summary>
        /// Builds a PayrollChannelFactory bound to the service contract type, then passes it to the
        /// injecting constructor, which rejects a null factory.
        /// </summary>
        public SuperannuationDeductionBeforeTaxPayrollCategoryClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService), serviceContext, configurationHelper))
        {
        }
        public ISuperannuationDeductionBeforeTaxPayrollCategory GetItemById(int id)
        {
            // Fetches by id and converts the wire reply to the local interface.
            return SuperannuationPayrollCategoryClientAdapter.FromWire<ISuperannuationDeductionBeforeTaxPayrollCategory>(_channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().GetItemById(id));
        }
        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            // A null reply becomes an empty array, so callers can iterate without a null check.
            return _channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().GetValidationRules(objectTypeAssemblyQualifiedName) ?? new IBusinessRuleDescriptor[0];
        }
        /// <summary>
        /// The item must not be null. A null propertyNames validates the whole item through the
        /// service overload without names; otherwise only the named properties are validated.
        /// Either way the same names go on to ApplyWire with the item.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(ISuperannuationDeductionBeforeTaxPayrollCategory item, IEnumerable<string> propertyNames)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            var channel = _channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>();
            var wireResults = propertyNames == null ? channel.Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionBeforeTaxPayrollCategory>(item)) : channel.Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionBeforeTaxPayrollCategory>(item), propertyNames);
            return ValidationResultContractAdapter.ApplyWire(wireResults, item, propertyNames);
        }
        public IEnumerable<IValidationResult> Validate(ISuperannuationDeductionBeforeTaxPayrollCategory item)
        {
            // The cast selects the IEnumerable<string> overload, because a bare null would be
            // ambiguous with the string overload.
            return Validate(item, (IEnumerable<string>)null);
        }
        public IEnumerable<IValidationResult> Validate(ISuperannuationDeductionBeforeTaxPayrollCategory item, string propertyName)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            var wireResults = _channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationDeductionBeforeTaxPayrollCategory>(item), propertyName);
            // The single name is wrapped in a one-element array so ApplyWire receives the same
            // shape as in the list overload.
            return ValidationResultContractAdapter.ApplyWire(wireResults, item, new[] { propertyName });
        }
        public void DeleteItem(int itemToDelete)
        {
            _channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().DeleteItem(itemToDelete);
        }

        /// <summary>
        /// Returns the service's outcome unchanged, leaving its success flag and results for the
        /// caller to read.
        /// </summary>
        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            return _channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().DeleteItemWithValidation(itemToDelete);
        }

        public ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef()
        {
            return SuperannuationPayrollCategoryClientAdapter.ToLocal<ISuperannuationCalculationBasisPayrollCategoryRef>(_channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().GetNewSuperannuationCalculationBasisPayrollCategoryRef());
        }
        public ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef()
        {
            return SuperannuationPayrollCategoryClientAdapter.ToLocal<ISuperannuationLimitPayrollCategoryRef>(_channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().GetNewSuperannuationLimitPayrollCategoryRef());
        }
        public ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef()
        {
            // Unlike the other two reference getters, this one passes the converted reference
            // through TypedWireExemptPayrollCategoryRefEquality.ForDesktopContains before
            // returning it.
            return TypedWireExemptPayrollCategoryRefEquality.ForDesktopContains(SuperannuationPayrollCategoryClientAdapter.ToLocal<ISuperannuationExemptPayrollCategoryRef>(_channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().GetNewSuperannuationExemptPayrollCategoryRef()));
        }
        public ISuperannuationExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            // A null reply becomes an empty array. Each summary is converted to the local
            // interface, so three wire summaries give a three-element array.
            return (_channelFactory.CreateChannel<ISuperannuationDeductionBeforeTaxPayrollCategoryTypedWireService>().GetAllAllowableExemptions() ?? new ISuperannuationExemptPayrollCategorySummary[0]).Select(SuperannuationPayrollCategoryClientAdapter.ToLocal<ISuperannuationExemptPayrollCategorySummary>).ToArray();
        }
    }
    public static class SuperannuationDeductionBeforeTaxPayrollCategoryClientFactory
    {
        /// <summary>
        /// Throws ArgumentNullException for a null company file and InvalidOperationException when
        /// the file has no Application, since the base address is built from both.
        /// </summary>
        public static SuperannuationDeductionBeforeTaxPayrollCategoryClient Create(ICompanyFile companyFile)
        {
            if (companyFile == null) throw new ArgumentNullException(nameof(companyFile));
            if (companyFile.Application == null) throw new InvalidOperationException("Company file application is required.");
            return new SuperannuationDeductionBeforeTaxPayrollCategoryClient(PayrollChannelFactory.CreateBaseAddress(companyFile.Application, companyFile), TypedWireClientServiceContext.From(companyFile), ConfigurationHelper.Instance);
        }
    }
}
