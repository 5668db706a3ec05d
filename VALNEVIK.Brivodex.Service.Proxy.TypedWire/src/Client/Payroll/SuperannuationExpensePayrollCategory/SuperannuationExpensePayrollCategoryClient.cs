/*
 * Gives callers a typed client for superannuation expense payroll categories over the
 * ISuperannuationExpensePayrollCategoryTypedWireService contract. It uses the same pattern as the
 * after-tax deduction client: a channel from the shared factory on each call, entities out through
 * ToWire and back through FromWire, value objects through ToLocal, and null arrays replaced by
 * empty ones. It has no UpdateItem. Instead it adds a query for the superannuation guarantee
 * categories and a bulk update that sends a rate for each payroll category id in one call.
 */
using System;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationExpensePayrollCategory;
using VALNEVIK.Brivodex.ServiceModel.Proxy;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Utilities.ServiceContext;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationExpensePayrollCategory
{
    public sealed class SuperannuationExpensePayrollCategoryClient
    {
        /// <summary>
        /// Set once by a constructor; every method opens a channel from it, and the client holds no
        /// other state.
        /// </summary>
        private readonly IChannelFactory _channelFactory;

        public SuperannuationExpensePayrollCategoryClient(IChannelFactory channelFactory)
        {
            // Rejecting null here lets every method call CreateChannel without checking the
            // factory.
            _channelFactory = channelFactory ?? throw new ArgumentNullException("channelFactory");
        }

        /// <summary>
        /// Binds a new PayrollChannelFactory to the expense contract type and defers to the
        /// constructor above.
        /// </summary>
        public SuperannuationExpensePayrollCategoryClient(Uri webServicesBaseAddress, IServiceContext serviceContext, IConfigurationHelper configurationHelper)
            : this(new PayrollChannelFactory(webServicesBaseAddress, typeof(ISuperannuationExpensePayrollCategoryTypedWireService), serviceContext, configurationHelper))
        {
        }

        public ISuperannuationExpensePayrollCategory GetItemById(int id)
        {
            // Reads one category by id and converts the wire entity to the local interface through
            // FromWire.
            return SuperannuationPayrollCategoryClientAdapter.FromWire<ISuperannuationExpensePayrollCategory>(
                _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                    .GetItemById(id));
        }

        public IBusinessRuleDescriptor[] GetValidationRules(string objectTypeAssemblyQualifiedName)
        {
            // A null reply becomes an empty array, so the result can always be enumerated.
            return _channelFactory
                .CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                .GetValidationRules(objectTypeAssemblyQualifiedName) ?? new IBusinessRuleDescriptor[0];
        }

        public System.Collections.Generic.IEnumerable<IValidationResult> Validate(ISuperannuationExpensePayrollCategory item, System.Collections.Generic.IEnumerable<string> propertyNames)
        {
            // Failing here, before a channel exists, means a null item never reaches the service.
            if (item == null) throw new ArgumentNullException("item");
            var channel = _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>();
            // A null name list sends the whole-item Validate; otherwise only the named properties
            // are checked. The item and names also go to ApplyWire with the results.
            return ValidationResultContractAdapter.ApplyWire(propertyNames == null
                ? channel.Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationExpensePayrollCategory>(item))
                : channel.Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationExpensePayrollCategory>(item), propertyNames), item, propertyNames);
        }

        public System.Collections.Generic.IEnumerable<IValidationResult> Validate(ISuperannuationExpensePayrollCategory item)
        {
            // The cast to IEnumerable<string> resolves the otherwise ambiguous null between the
            // two overloads and selects whole-item validation.
            return Validate(item, (System.Collections.Generic.IEnumerable<string>)null);
        }

        public System.Collections.Generic.IEnumerable<IValidationResult> Validate(ISuperannuationExpensePayrollCategory item, string propertyName)
        {
            if (item == null) throw new ArgumentNullException("item");
            // The one name becomes a one-element array for ApplyWire; a null name still yields an
            // array with a single null entry.
            return ValidationResultContractAdapter.ApplyWire(
                _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                    .Validate(SuperannuationPayrollCategoryClientAdapter.ToWire<ISuperannuationExpensePayrollCategory>(item), propertyName),
                item,
                new[] { propertyName });
        }

        public void DeleteItem(int itemToDelete)
        {
            _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                .DeleteItem(itemToDelete);
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            // Returns the service's ValidationOutcomeDto unconverted, leaving its
            // ValidationResults for the caller to adapt.
            return _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                .DeleteItemWithValidation(itemToDelete);
        }

        public API.ValueObjects.ISuperannuationCalculationBasisPayrollCategoryRef
            GetNewSuperannuationCalculationBasisPayrollCategoryRef()
        {
            // Requests a new calculation-basis ref and maps it to the local value-object type with
            // ToLocal.
            return SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationCalculationBasisPayrollCategoryRef>(
                _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                    .GetNewSuperannuationCalculationBasisPayrollCategoryRef());
        }

        public API.ValueObjects.ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef()
        {
            return SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationLimitPayrollCategoryRef>(
                _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                    .GetNewSuperannuationLimitPayrollCategoryRef());
        }

        public API.ValueObjects.ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef()
        {
            // The converted exempt ref also goes through
            // TypedWireExemptPayrollCategoryRefEquality.ForDesktopContains, which the
            // calculation-basis and limit getters do not do.
            return TypedWireExemptPayrollCategoryRefEquality.ForDesktopContains(
                SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationExemptPayrollCategoryRef>(
                    _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                        .GetNewSuperannuationExemptPayrollCategoryRef()));
        }

        public API.ValueObjects.ISuperannuationExemptPayrollCategorySummary[] GetAllAllowableExemptions()
        {
            // A null reply is swapped for an empty array before each summary is mapped with
            // ToLocal, so the result is never null.
            return (_channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                .GetAllAllowableExemptions() ??
                    new API.ValueObjects.ISuperannuationExemptPayrollCategorySummary[0])
                .Select(SuperannuationPayrollCategoryClientAdapter.ToLocal<API.ValueObjects.ISuperannuationExemptPayrollCategorySummary>)
                .ToArray();
        }

        public ISuperannuationExpensePayrollCategory[] GetSuperannuationGuaranteeCategories()
        {
            // Guarantee categories arrive as wire entities and each is converted by FromWire. A
            // null reply yields an empty array, and a reply of three gives three converted items
            // in the same order.
            return (_channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                .GetSuperannuationGuaranteeCategories() ??
                    new ISuperannuationExpensePayrollCategory[0])
                .Select(SuperannuationPayrollCategoryClientAdapter.FromWire<ISuperannuationExpensePayrollCategory>)
                .ToArray();
        }

        public void UpdateSuperRatesForPayrollCategories(System.Collections.Generic.IDictionary<int, decimal> payrollCategoriesWithRates)
        {
            // Checked before a channel is created, so a null map costs no remote call.
            if (payrollCategoriesWithRates == null) throw new ArgumentNullException("payrollCategoriesWithRates");
            // The map is copied into a new Dictionary<int, decimal> for the contract; for example,
            // { 12: 9.5, 15: 10 } is sent as a two-entry dictionary. An empty map is still sent.
            _channelFactory.CreateChannel<ISuperannuationExpensePayrollCategoryTypedWireService>()
                .UpdateSuperRatesForPayrollCategories(new System.Collections.Generic.Dictionary<int, decimal>(payrollCategoriesWithRates));
        }
    }
}
