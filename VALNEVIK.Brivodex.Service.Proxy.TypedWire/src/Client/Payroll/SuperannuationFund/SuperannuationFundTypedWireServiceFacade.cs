/*
 * Implements both IIntSuperannuationFundService and ISuperannuationFundService on top of
 * SuperannuationFundClient, so callers of either interface reach the remote typed-wire contract.
 * GetItemById, GetNewItem, single deletes, validation and rule lookup are forwarded. Bulk reads,
 * inserts, updates, bulk deletes, existence checks and counts throw NotSupportedException. The
 * insert and update overloads with validation out parameters run validation through the client
 * before throwing. The validating delete pairs the client's outcome with results built by
 * ValidationResultContractAdapter. The company file supplies Application and the explicit
 * IService.CompanyFile.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.Utilities.Context;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    public sealed class SuperannuationFundTypedWireServiceFacade
        : IIntSuperannuationFundService,
          ISuperannuationFundService
    {
        private readonly ICompanyFile _companyFile;
        private readonly SuperannuationFundClient _client;

        /// <summary>
        /// Gets its client from SuperannuationFundClientFactory using the same company file.
        /// </summary>
        public SuperannuationFundTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SuperannuationFundClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Takes a ready client from within the assembly; both arguments must be non-null.
        /// </summary>
        internal SuperannuationFundTypedWireServiceFacade(
            ICompanyFile companyFile,
            SuperannuationFundClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        public ISuperannuationFund GetItemById(int id)
        {
            return _client.GetItemById(id);
        }

        public ISuperannuationFund GetNewItem()
        {
            return _client.GetNewItem();
        }

        public ISuperannuationFund GetNewSuperannuationFund()
        {
            throw NotAvailable();
        }

        public IEnumerable<ISuperannuationFund> GetAllItems()
        {
            throw NotAvailable();
        }

        public IEnumerable<ISuperannuationFund> GetMultipleItemsById(IEnumerable<int> ids)
        {
            throw NotAvailable();
        }

        public ISuperannuationFund InsertItem(ISuperannuationFund item)
        {
            throw NotAvailable();
        }

        /// <summary>
        /// Validate runs before the throw, so its remote call still happens and any exception it
        /// raises replaces the NotSupportedException; if it returns, the caller's variable holds
        /// its results.
        /// </summary>
        public ISuperannuationFund InsertItem(ISuperannuationFund item, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw NotAvailable();
        }

        public IEnumerable<ISuperannuationFund> InsertItems(IEnumerable<ISuperannuationFund> items)
        {
            throw NotAvailable();
        }

        /// <summary>
        /// ValidateItems runs first, so a null items argument throws ArgumentNullException instead
        /// of NotSupportedException.
        /// </summary>
        public IEnumerable<ISuperannuationFund> InsertItems(
            IEnumerable<ISuperannuationFund> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw NotAvailable();
        }

        public ISuperannuationFund UpdateItem(ISuperannuationFund item)
        {
            throw NotAvailable();
        }

        public ISuperannuationFund UpdateItem(ISuperannuationFund item, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw NotAvailable();
        }

        public IEnumerable<ISuperannuationFund> UpdateItems(IEnumerable<ISuperannuationFund> items)
        {
            throw NotAvailable();
        }

        public IEnumerable<ISuperannuationFund> UpdateItems(
            IEnumerable<ISuperannuationFund> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw NotAvailable();
        }

        public void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        /// <summary>
        /// Uses the client's validating delete; the returned flag is the outcome's Success,
        /// independent of how many results come back.
        /// </summary>
        public bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            var outcome = _client.DeleteItemWithValidation(itemToDelete);
            // The item lookup is passed as a delegate, so GetItemById runs only if and when the
            // adapter invokes it, after the delete request has returned.
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(
                outcome.ValidationResults,
                () => _client.GetItemById(itemToDelete));
            return outcome.Success;
        }

        public bool DeleteItems(IEnumerable<int> items)
        {
            throw NotAvailable();
        }

        public bool DeleteItems(IEnumerable<int> items, out IEnumerable<IValidationResult> validationResults)
        {
            // An empty sequence rather than null is assigned before the throw, so a caller reading
            // the variable after catching gets no results.
            validationResults = System.Linq.Enumerable.Empty<IValidationResult>();
            throw NotAvailable();
        }

        public bool ItemExists(int id)
        {
            throw NotAvailable();
        }

        public bool ItemExists(IDataSession ds, int id)
        {
            throw NotAvailable();
        }

        public int ItemCount()
        {
            throw NotAvailable();
        }

        public IEnumerable<IValidationResult> Validate(object entity)
        {
            return _client.Validate(entity);
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            return _client.Validate(entity, propertyName);
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            return _client.Validate(entity, propertyNames);
        }

        /// <summary>
        /// Rules are requested by the type's assembly-qualified name and mapped back; a null
        /// mapping becomes an empty array, so callers can enumerate without a null check.
        /// </summary>
        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            // Checked locally because the name is read from type before any remote call.
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            return TypedWireBusinessRuleDescriptorAdapter.FromWire(
                       _client.GetValidationRules(type.AssemblyQualifiedName))
                   ?? Array.Empty<IBusinessRuleDescriptor>();
        }

        private static NotSupportedException NotAvailable()
        {
            return new NotSupportedException(
                "The requested operation is not available on the superannuation fund TypedWire contract.");
        }

        /// <summary>
        /// Gathers every item's validation results into one array, enumerating items once and
        /// skipping null per-item results. Example: three items returning two results, null and one
        /// result give an array of three.
        /// </summary>
        private IEnumerable<IValidationResult> ValidateItems(IEnumerable<ISuperannuationFund> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            var results = new List<IValidationResult>();
            foreach (var item in items)
            {
                var itemResults = Validate(item);
                if (itemResults != null)
                {
                    results.AddRange(itemResults);
                }
            }

            return results.ToArray();
        }
    }
}
