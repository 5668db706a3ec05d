/*
 * Serves employment classifications for one company file through an
 * EmploymentClassificationClient. Single-item reads, inserts, updates, deletes and validation are
 * forwarded, while batch operations, existence checks and counts throw NotSupportedException. The
 * overloads that report validation call the client's WithValidation variants, convert the wire
 * results against the caller's item, and then either keep or withhold the saved item.
 * GetValidationRules sends the type as a string and converts the returned descriptors back into
 * local form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.EmploymentClassification
{
    /// <summary>
    /// Consumer-side <see cref="IEmploymentClassificationService"/> adapter that routes to the
    /// EmploymentClassification TypedWire contract.
    /// </summary>
    public sealed class EmploymentClassificationTypedWireServiceFacade
        : IIntEmploymentClassificationService
    {
        private readonly ICompanyFile _companyFile;
        private readonly EmploymentClassificationClient _client;

        public EmploymentClassificationTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, EmploymentClassificationClientFactory.Create(companyFile))
        {
        }

        internal EmploymentClassificationTypedWireServiceFacade(
            ICompanyFile companyFile,
            EmploymentClassificationClient client)
        {
            // Both constructor arguments are required, and a null value for either raises
            // ArgumentNullException.
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        /// <summary>
        /// The three read methods hand back whatever the client returns, with no conversion in the
        /// facade.
        /// </summary>
        public IEmploymentClassification GetNewItem()
        {
            return _client.GetNewItem();
        }

        public IEmploymentClassification GetItemById(int id)
        {
            return _client.GetItemById(id);
        }

        public IEnumerable<IEmploymentClassification> GetAllItems()
        {
            return _client.GetAllItems();
        }

        /// <summary>
        /// Batch reads are not offered, so callers must loop over GetItemById instead.
        /// </summary>
        public IEnumerable<IEmploymentClassification> GetMultipleItemsById(IEnumerable<int> ids)
        {
            throw new NotSupportedException(
                "GetMultipleItemsById is not available on the employment classification TypedWire contract.");
        }

        /// <summary>
        /// This overload surfaces no validation results, so its return value depends on the client
        /// alone.
        /// </summary>
        public IEmploymentClassification? InsertItem(IEmploymentClassification item)
        {
            return _client.InsertItem(item);
        }

        public IEmploymentClassification? InsertItem(
            IEmploymentClassification item,
            out IEnumerable<IValidationResult> validationResults)
        {
            // A single call returns both the saved item and its validation results. The results
            // are converted against the item that was passed in, and a null conversion becomes an
            // empty sequence, so the out value is never null.
            var outcome = _client.InsertItemWithValidation(item);
            validationResults = ValidationResultContractAdapter.ApplyWire(outcome.ValidationResults, item)
                                ?? Enumerable.Empty<IValidationResult>();

            // Even when the server returned a saved item, the method returns null if
            // ShouldBlockSave flags the results. Callers must therefore inspect validationResults
            // to learn why no item came back.
            return TypedWireFacadeSaveSemantics.ShouldBlockSave(validationResults)
                ? null
                : outcome.SavedItem;
        }

        public IEnumerable<IEmploymentClassification> InsertItems(IEnumerable<IEmploymentClassification> items)
        {
            throw new NotSupportedException(
                "InsertItems is not available on the employment classification TypedWire contract.");
        }

        public IEnumerable<IEmploymentClassification> InsertItems(
            IEnumerable<IEmploymentClassification> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException(
                "InsertItems is not available on the employment classification TypedWire contract.");
        }

        /// <summary>
        /// As with InsertItem, the plain overload gives no validation feedback.
        /// </summary>
        public IEmploymentClassification? UpdateItem(IEmploymentClassification item)
        {
            return _client.UpdateItem(item);
        }

        public IEmploymentClassification? UpdateItem(
            IEmploymentClassification item,
            out IEnumerable<IValidationResult> validationResults)
        {
            // This follows the same flow as the validating InsertItem: one client call, conversion
            // against the item, and the ShouldBlockSave gate.
            var outcome = _client.UpdateItemWithValidation(item);
            validationResults = ValidationResultContractAdapter.ApplyWire(outcome.ValidationResults, item)
                                ?? Enumerable.Empty<IValidationResult>();

            return TypedWireFacadeSaveSemantics.ShouldBlockSave(validationResults)
                ? null
                : outcome.SavedItem;
        }

        /// <summary>
        /// Batch updates, both plain and validating, always throw.
        /// </summary>
        public IEnumerable<IEmploymentClassification> UpdateItems(IEnumerable<IEmploymentClassification> items)
        {
            throw new NotSupportedException(
                "UpdateItems is not available on the employment classification TypedWire contract.");
        }

        public IEnumerable<IEmploymentClassification> UpdateItems(
            IEnumerable<IEmploymentClassification> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException(
                "UpdateItems is not available on the employment classification TypedWire contract.");
        }

        /// <summary>
        /// No outcome is reported here; use the out overload to learn whether the delete succeeded.
        /// </summary>
        public void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        public bool DeleteItem(
            int itemToDelete,
            out IEnumerable<IValidationResult> results)
        {
            // The re-read is passed as a deferred lambda, so it runs only if ApplyWireAfterDelete
            // invokes it, and only after the delete call has returned. The return value comes from
            // outcome.Success and not from the results, and unlike insert and update there is no
            // ShouldBlockSave gate.
            var outcome = _client.DeleteItemWithValidation(itemToDelete);
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(
                outcome.ValidationResults,
                () => _client.GetItemById(itemToDelete));

            return outcome.Success;
        }

        /// <summary>
        /// Batch deletes, existence checks and counts below all throw whatever their arguments are.
        /// </summary>
        public bool DeleteItems(IEnumerable<int> items)
        {
            throw new NotSupportedException(
                "DeleteItems is not available on the employment classification TypedWire contract.");
        }

        public bool DeleteItems(IEnumerable<int> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException(
                "DeleteItems is not available on the employment classification TypedWire contract.");
        }

        public bool ItemExists(int id)
        {
            throw new NotSupportedException(
                "ItemExists is not available on the employment classification TypedWire contract.");
        }

        public bool ItemExists(IDataSession ds, int id)
        {
            throw new NotSupportedException(
                "ItemExists is not available on the employment classification TypedWire contract.");
        }

        public int ItemCount()
        {
            throw new NotSupportedException(
                "ItemCount is not available on the employment classification TypedWire contract.");
        }

        /// <summary>
        /// All three Validate overloads pass the entity and property selection to the client
        /// unchanged.
        /// </summary>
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

        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type t)
        {
            // The check must come first, because the next line reads t.AssemblyQualifiedName.
            if (t == null)
                throw new ArgumentNullException(nameof(t));

            // The type travels to the service as its assembly-qualified name string. If the
            // adapter returns null, that becomes an empty sequence.
            return TypedWireBusinessRuleDescriptorAdapter.FromWire(_client.GetValidationRules(t.AssemblyQualifiedName))
                   ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }
    }
}
