/*
 * Implements the entitlement payroll category service interface for one company file over
 * EntitlementPayrollCategoryClient. Several members are forwarded to the client: single-item read
 * by id, single-item deletes, validation, rule lookup and the reference and exemption lookups.
 * Listing, counting, existence checks, inserts, updates and multi-item deletes throw
 * NotSupportedException. The insert and update overloads with an out parameter still validate
 * first, per item for sequences, and only then throw. Validation rules are fetched by
 * assembly-qualified type name and converted locally through the shared rule descriptor adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EntitlementPayrollCategory
{
    public sealed class EntitlementPayrollCategoryTypedWireServiceFacade : VALNEVIK.Brivodex.API.Services.PayrollAU.IIntEntitlementPayrollCategoryService
    {
        private readonly VALNEVIK.Brivodex.API.Core.ICompanyFile _companyFile;
        private readonly EntitlementPayrollCategoryClient _client;

        /// <summary>
        /// Creates the client from the company file through the client factory; the internal
        /// constructor accepts a ready client instead.
        /// </summary>
        public EntitlementPayrollCategoryTypedWireServiceFacade(VALNEVIK.Brivodex.API.Core.ICompanyFile companyFile)
            : this(companyFile, EntitlementPayrollCategoryClientFactory.Create(companyFile))
        {
        }

        internal EntitlementPayrollCategoryTypedWireServiceFacade(
            VALNEVIK.Brivodex.API.Core.ICompanyFile companyFile,
            EntitlementPayrollCategoryClient client)
        {
            // Both dependencies are null-checked here, so the forwarding members need no checks of
            // their own.
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public VALNEVIK.Brivodex.API.Core.IApplication Application => _companyFile.Application;

        VALNEVIK.Brivodex.API.Core.ICompanyFile VALNEVIK.Brivodex.API.Services.Core.IService.CompanyFile => _companyFile;

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory GetCategoryByIdentifier(
            string identifier) => throw NotAvailable();

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory GetItemById(int id) =>
            _client.GetItemById(id);

        public IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> GetAllItems() =>
            throw NotAvailable();

        public IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> GetMultipleItemsById(
            IEnumerable<int> ids) => throw NotAvailable();

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory GetNewItem() => throw NotAvailable();

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory GetNewItem(
            int grossHourlyPayrollCategoryId) => throw NotAvailable();

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory InsertItem(
            VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory item) => throw NotAvailable();

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory InsertItem(
            VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory item,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> validationResults)
        {
            // Validation runs before the throw, so any exception raised while validating
            // propagates in place of NotSupportedException.
            validationResults = Validate(item);
            throw NotAvailable();
        }

        public IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> InsertItems(
            IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> items) => throw NotAvailable();

        public IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> InsertItems(
            IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> items,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> validationResults)
        {
            // ValidateItems rejects a null sequence with ArgumentNullException before
            // NotSupportedException is reached.
            validationResults = ValidateItems(items);
            throw NotAvailable();
        }

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory UpdateItem(
            VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory item) => throw NotAvailable();

        public VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory UpdateItem(
            VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory item,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw NotAvailable();
        }

        public IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> UpdateItems(
            IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> items) => throw NotAvailable();

        public IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> UpdateItems(
            IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> items,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw NotAvailable();
        }

        /// <summary>
        /// The plain delete forwards to the client and returns nothing.
        /// </summary>
        public void DeleteItem(int itemToDelete) => _client.DeleteItem(itemToDelete);

        public bool DeleteItem(
            int itemToDelete,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> results)
        {
            // The service performs the delete and returns both a success flag and wire-form
            // validation results in one outcome.
            var outcome = _client.DeleteItemWithValidation(itemToDelete);

            // The reload callback is passed as a lambda, so GetItemById runs only if the adapter
            // invokes it, after the delete has already been attempted.
            results = Client.Shared.ValidationResultContractAdapter.ApplyWireAfterDelete(
                outcome.ValidationResults,
                () => _client.GetItemById(itemToDelete));

            // The returned flag is the service's own Success value, independent of how many
            // results were produced.
            return outcome.Success;
        }

        public bool DeleteItems(IEnumerable<int> items) => throw NotAvailable();

        public bool DeleteItems(
            IEnumerable<int> items,
            out IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> validationResults)
        {
            // An empty results sequence is assigned before the throw.
            validationResults = Enumerable.Empty<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult>();
            throw NotAvailable();
        }

        public bool ItemExists(int id) => throw NotAvailable();

        public bool ItemExists(VALNEVIK.Brivodex.API.Core.IDataSession ds, int id) => throw NotAvailable();

        public int ItemCount() => throw NotAvailable();

        public IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> Validate(object entity) =>
            _client.Validate(entity);

        public IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> Validate(
            object entity,
            string propertyName) => _client.Validate(entity, propertyName);

        public IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> Validate(
            object entity,
            IEnumerable<string> propertyNames) => _client.Validate(entity, propertyNames);

        /// <summary>
        /// A null type is rejected before any service call, since its assembly-qualified name is
        /// the lookup key sent to the client.
        /// </summary>
        public IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            // The client already returns an empty array for a null reply; the null check here also
            // covers a null from the adapter, so callers always get a sequence.
            return Client.Shared.TypedWireBusinessRuleDescriptorAdapter.FromWire(
                _client.GetValidationRules(type.AssemblyQualifiedName))
                ?? Enumerable.Empty<VALNEVIK.Brivodex.API.Core.Validation.IBusinessRuleDescriptor>();
        }

        public VALNEVIK.Brivodex.API.ValueObjects.IEntitlementCalculationBasisPayrollCategoryRef
            GetNewCalculationBasisPayrollCategoryRef() => _client.GetNewCalculationBasisPayrollCategoryRef();

        public VALNEVIK.Brivodex.API.ValueObjects.IEntitlementExemptPayrollCategoryRef
            GetNewExemptionPayrollCategoryRef() => _client.GetNewExemptionPayrollCategoryRef();

        public IEnumerable<VALNEVIK.Brivodex.API.ValueObjects.IEntitlementExemptPayrollCategorySummary>
            GetAllAllowableExemptions() => _client.GetAllAllowableExemptions();

        /// <summary>
        /// Same message for every unsupported member; a new instance is created per throw.
        /// </summary>
        private static NotSupportedException NotAvailable() =>
            new NotSupportedException(
                "The requested operation is not available on the entitlement payroll category TypedWire contract.");

        /// <summary>
        /// Validates each item through this facade's Validate and flattens the results into one
        /// array.
        /// </summary>
        private IEnumerable<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult> ValidateItems(
            IEnumerable<VALNEVIK.Brivodex.API.Entities.PayrollAU.IEntitlementPayrollCategory> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // A null result for one item counts as empty, and ToArray forces every item to be
            // validated before returning; for example, one item with two results and one with null
            // give a two-element array.
            return items
                .SelectMany(item => Validate(item) ?? Enumerable.Empty<VALNEVIK.Brivodex.API.Core.Validation.IValidationResult>())
                .ToArray();
        }
    }
}
