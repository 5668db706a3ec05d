/*
 * Implements IIntDeductionPayrollCategoryService by forwarding a subset of calls to
 * DeductionPayrollCategoryClient: fetch by id, single-item deletes, validation, rule lookup and
 * new calculation-basis and limit references. Other operations throw NotSupportedException. The
 * insert and update overloads with out validation results first run remote validation on their
 * input, so they cost a round trip and can fail with the validator's exception before reaching the
 * throw. The validated delete hands the result adapter a callback that re-reads the item through
 * the client. The company file only answers Application and IService.CompanyFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.DeductionPayrollCategory
{
    /// <summary>
    /// Remote deduction payroll category business service.
    /// Unsupported public methods throw <see cref="NotSupportedException"/>.
    /// </summary>
    public sealed class DeductionPayrollCategoryTypedWireServiceFacade : IIntDeductionPayrollCategoryService
    {
        /// <summary>
        /// Fixed at construction; the client makes every remote call this facade performs.
        /// </summary>
        private readonly ICompanyFile _companyFile;
        private readonly DeductionPayrollCategoryClient _client;

        /// <summary>
        /// The factory runs before the null checks below, so a null company file is reported by the
        /// factory's ArgumentNullException.
        /// </summary>
        public DeductionPayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, DeductionPayrollCategoryClientFactory.Create(companyFile))
        {
        }

        internal DeductionPayrollCategoryTypedWireServiceFacade(
            ICompanyFile companyFile,
            DeductionPayrollCategoryClient client)
        {
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile IService.CompanyFile => _companyFile;

        public IDeductionPayrollCategory GetCategoryByIdentifier(string identifier)
        {
            throw new NotSupportedException("GetCategoryByIdentifier is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// One remote read per call; also used as the callback in the validated DeleteItem.
        /// </summary>
        public IDeductionPayrollCategory GetItemById(int id)
        {
            return _client.GetItemById(id);
        }

        public IEnumerable<IDeductionPayrollCategory> GetAllItems()
        {
            throw new NotSupportedException("GetAllItems is not available on the deduction payroll category TypedWire contract.");
        }

        public IEnumerable<IDeductionPayrollCategory> GetMultipleItemsById(IEnumerable<int> ids)
        {
            throw new NotSupportedException("GetMultipleItemsById is not available on the deduction payroll category TypedWire contract.");
        }

        public IDeductionPayrollCategory GetNewItem()
        {
            throw new NotSupportedException("GetNewItem is not available on the deduction payroll category TypedWire contract.");
        }

        public IDeductionPayrollCategory InsertItem(IDeductionPayrollCategory item)
        {
            throw new NotSupportedException("InsertItem is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// Validation runs remotely and fills the results before the throw. An exception from
        /// Validate replaces the NotSupportedException, and no insert is ever sent.
        /// </summary>
        public IDeductionPayrollCategory InsertItem(IDeductionPayrollCategory item, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw new NotSupportedException("InsertItem is not available on the deduction payroll category TypedWire contract.");
        }

        public IEnumerable<IDeductionPayrollCategory> InsertItems(IEnumerable<IDeductionPayrollCategory> items)
        {
            throw new NotSupportedException("InsertItems is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// ValidateItems validates every item before the throw, and a null list raises
        /// ArgumentNullException instead.
        /// </summary>
        public IEnumerable<IDeductionPayrollCategory> InsertItems(IEnumerable<IDeductionPayrollCategory> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw new NotSupportedException("InsertItems is not available on the deduction payroll category TypedWire contract.");
        }

        public IDeductionPayrollCategory UpdateItem(IDeductionPayrollCategory item)
        {
            throw new NotSupportedException("UpdateItem is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// Same validate-then-throw order as the InsertItem overload above.
        /// </summary>
        public IDeductionPayrollCategory UpdateItem(IDeductionPayrollCategory item, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw new NotSupportedException("UpdateItem is not available on the deduction payroll category TypedWire contract.");
        }

        public IEnumerable<IDeductionPayrollCategory> UpdateItems(IEnumerable<IDeductionPayrollCategory> items)
        {
            throw new NotSupportedException("UpdateItems is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// Same order as the InsertItems overload: all items are validated, then the call throws.
        /// </summary>
        public IEnumerable<IDeductionPayrollCategory> UpdateItems(IEnumerable<IDeductionPayrollCategory> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw new NotSupportedException("UpdateItems is not available on the deduction payroll category TypedWire contract.");
        }

        public void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        /// <summary>
        /// The delete and its validation happen in one remote call. The mapping adapter receives a
        /// callback that fetches the item by id, not an item already fetched, so the extra
        /// GetItemById round trip happens only if the adapter invokes it. The return value is the
        /// service's success flag, whatever results came back.
        /// </summary>
        public bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            ValidationOutcomeDto outcome = _client.DeleteItemWithValidation(itemToDelete);
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(outcome.ValidationResults, () => _client.GetItemById(itemToDelete));
            return outcome.Success;
        }

        public bool DeleteItems(IEnumerable<int> items)
        {
            throw new NotSupportedException("DeleteItems is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// Assigns an empty result set and then throws, so unlike the insert and update overloads
        /// no validation call is made.
        /// </summary>
        public bool DeleteItems(IEnumerable<int> items, out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException("DeleteItems is not available on the deduction payroll category TypedWire contract.");
        }

        public bool ItemExists(int id)
        {
            throw new NotSupportedException("ItemExists is not available on the deduction payroll category TypedWire contract.");
        }

        public bool ItemExists(IDataSession ds, int id)
        {
            throw new NotSupportedException("ItemExists is not available on the deduction payroll category TypedWire contract.");
        }

        public int ItemCount()
        {
            throw new NotSupportedException("ItemCount is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// The three Validate overloads forward the entity and property names to the client
        /// unchanged. They are also the path that ValidateItems and the insert and update overloads
        /// use.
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

        /// <summary>
        /// The type is sent as its assembly-qualified name string. A null adapter result becomes an
        /// empty sequence, so callers can enumerate the result without a null check.
        /// </summary>
        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type t)
        {
            if (t == null)
            {
                throw new ArgumentNullException(nameof(t));
            }

            return TypedWireBusinessRuleDescriptorAdapter.FromWire(_client.GetValidationRules(t.AssemblyQualifiedName)) ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }

        public IDeductionCalculationBasisPayrollCategoryRef GetNewDeductionCalculationBasisPayrollCategoryRef()
        {
            return _client.GetNewDeductionCalculationBasisPayrollCategoryRef();
        }

        public IDeductionLimitPayrollCategoryRef GetNewDeductionLimitPayrollCategoryRef()
        {
            return _client.GetNewDeductionLimitPayrollCategoryRef();
        }

        public IDeductionExemptPayrollCategoryRef GetNewDeductionExemptPayrollCategoryRef()
        {
            throw new NotSupportedException("GetNewDeductionExemptPayrollCategoryRef is filled via the detail container, not the entity TypedWire contract.");
        }

        public IEnumerable<IDeductionExemptPayrollCategorySummary> GetAllAllowableExemptions()
        {
            throw new NotSupportedException("GetAllAllowableExemptions is filled via the detail container, not the entity TypedWire contract.");
        }

        public IDeductionPayrollCategory GetNewItem(int grossWagesPayrollCategoryId)
        {
            throw new NotSupportedException("GetNewItem(int) is not available on the deduction payroll category TypedWire contract.");
        }

        /// <summary>
        /// Validates eagerly: ToArray makes every remote Validate call before returning. A null
        /// result for an item counts as no results, so one item returning 2 results and another
        /// returning null give an array of 2. A null entry in the list is passed to Validate as it
        /// is.
        /// </summary>
        private IEnumerable<IValidationResult> ValidateItems(IEnumerable<IDeductionPayrollCategory> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            return items.SelectMany(item => Validate(item) ?? Enumerable.Empty<IValidationResult>()).ToArray();
        }
    }
}
