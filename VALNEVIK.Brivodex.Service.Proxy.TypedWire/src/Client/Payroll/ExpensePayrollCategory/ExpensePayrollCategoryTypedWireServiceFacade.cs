/*
 * Implements the integer-keyed and general expense payroll category service interfaces over an
 * ExpensePayrollCategoryClient. Single-item reads, single deletes, validation, rule lookup, the
 * three new-ref factories and the allowable-exemptions list are forwarded to the client. Listing,
 * creating, inserting, updating, bulk deletes and existence or count checks throw
 * NotSupportedException. The insert and update overloads with an out parameter first validate
 * through the client and then throw. Construction mirrors the container facade: the public
 * constructor builds the client from the company file, and the internal constructor accepts one
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.ExpensePayrollCategory
{
    /// <summary>Runtime service surface for expense payroll category TypedWire.</summary>
    public sealed class ExpensePayrollCategoryTypedWireServiceFacade : IIntExpensePayrollCategoryService, IExpensePayrollCategoryService
    {
        private readonly ICompanyFile _companyFile;
        private readonly ExpensePayrollCategoryClient _client;

        public ExpensePayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, ExpensePayrollCategoryClientFactory.Create(companyFile))
        {
        }

        internal ExpensePayrollCategoryTypedWireServiceFacade(
            ICompanyFile companyFile,
            ExpensePayrollCategoryClient client)
        {
            // Both dependencies are required; the company file also supplies Application and the
            // explicit IService.CompanyFile member.
            _companyFile = companyFile ?? throw new ArgumentNullException(nameof(companyFile));
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public IApplication Application => _companyFile.Application;

        ICompanyFile VALNEVIK.Brivodex.API.Services.Core.IService.CompanyFile => _companyFile;

        public IExpensePayrollCategory GetCategoryByIdentifier(string identifier) =>
            throw new NotSupportedException(
                "GetCategoryByIdentifier is not available on the expense payroll category TypedWire contract.");

        public IExpensePayrollCategory GetItemById(int id) =>
            _client.GetItemById(id);

        public IEnumerable<IExpensePayrollCategory> GetAllItems() =>
            throw new NotSupportedException(
                "GetAllItems is not available on the expense payroll category TypedWire contract.");

        public IEnumerable<IExpensePayrollCategory> GetMultipleItemsById(IEnumerable<int> ids) =>
            throw new NotSupportedException(
                "GetMultipleItemsById is not available on the expense payroll category TypedWire contract.");

        public IExpensePayrollCategory GetNewItem() =>
            throw new NotSupportedException(
                "GetNewItem is not available on the expense payroll category TypedWire contract.");

        public IExpensePayrollCategory InsertItem(IExpensePayrollCategory item) =>
            throw new NotSupportedException(
                "InsertItem is not available on the expense payroll category TypedWire contract.");

        /// <summary>
        /// Validation runs through the client before the throw, so a validate call reaches the
        /// service even though the insert itself is not available.
        /// </summary>
        public IExpensePayrollCategory InsertItem(
            IExpensePayrollCategory item,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw new NotSupportedException(
                "InsertItem is not available on the expense payroll category TypedWire contract.");
        }

        public IEnumerable<IExpensePayrollCategory> InsertItems(IEnumerable<IExpensePayrollCategory> items) =>
            throw new NotSupportedException(
                "InsertItems is not available on the expense payroll category TypedWire contract.");

        /// <summary>
        /// Each item is validated through ValidateItems, which throws on a null sequence, before
        /// NotSupportedException is thrown.
        /// </summary>
        public IEnumerable<IExpensePayrollCategory> InsertItems(
            IEnumerable<IExpensePayrollCategory> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw new NotSupportedException(
                "InsertItems is not available on the expense payroll category TypedWire contract.");
        }

        public IExpensePayrollCategory UpdateItem(IExpensePayrollCategory item) =>
            throw new NotSupportedException(
                "UpdateItem is not available on the expense payroll category TypedWire contract.");

        /// <summary>
        /// As with InsertItem, the item is validated through the client before the update is
        /// refused.
        /// </summary>
        public IExpensePayrollCategory UpdateItem(
            IExpensePayrollCategory item,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = Validate(item);
            throw new NotSupportedException(
                "UpdateItem is not available on the expense payroll category TypedWire contract.");
        }

        public IEnumerable<IExpensePayrollCategory> UpdateItems(IEnumerable<IExpensePayrollCategory> items) =>
            throw new NotSupportedException(
                "UpdateItems is not available on the expense payroll category TypedWire contract.");

        public IEnumerable<IExpensePayrollCategory> UpdateItems(
            IEnumerable<IExpensePayrollCategory> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            validationResults = ValidateItems(items);
            throw new NotSupportedException(
                "UpdateItems is not available on the expense payroll category TypedWire contract.");
        }

        public void DeleteItem(int itemToDelete) =>
            _client.DeleteItem(itemToDelete);

        /// <summary>
        /// Deletes through the validating client call and converts the returned results with
        /// ValidationResultContractAdapter.ApplyWireAfterDelete. That adapter receives a callback
        /// that re-reads the item by id through the client. The return value is the outcome's
        /// Success flag.
        /// </summary>
        public bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            ValidationOutcomeDto outcome = _client.DeleteItemWithValidation(itemToDelete);
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(
                outcome.ValidationResults,
                () => _client.GetItemById(itemToDelete));
            return outcome.Success;
        }

        public bool DeleteItems(IEnumerable<int> items) =>
            throw new NotSupportedException(
                "DeleteItems is not available on the expense payroll category TypedWire contract.");

        public bool DeleteItems(
            IEnumerable<int> items,
            out IEnumerable<IValidationResult> validationResults)
        {
            // The out parameter is set to an empty sequence before the throw, because no per-item
            // validation applies to ids.
            validationResults = Enumerable.Empty<IValidationResult>();
            throw new NotSupportedException(
                "DeleteItems is not available on the expense payroll category TypedWire contract.");
        }

        public bool ItemExists(int id) =>
            throw new NotSupportedException(
                "ItemExists is not available on the expense payroll category TypedWire contract.");

        public bool ItemExists(IDataSession ds, int id) =>
            throw new NotSupportedException(
                "ItemExists is not available on the expense payroll category TypedWire contract.");

        public int ItemCount() =>
            throw new NotSupportedException(
                "ItemCount is not available on the expense payroll category TypedWire contract.");

        public IEnumerable<IValidationResult> Validate(object entity) =>
            _client.Validate(entity);

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName) =>
            _client.Validate(entity, propertyName);

        public IEnumerable<IValidationResult> Validate(
            object entity,
            IEnumerable<string> propertyNames) =>
            _client.Validate(entity, propertyNames);

        /// <summary>
        /// The type is sent as its assembly-qualified name. A null converted result becomes an
        /// empty sequence, so callers get a sequence rather than null.
        /// </summary>
        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type t)
        {
            if (t == null)
            {
                throw new ArgumentNullException(nameof(t));
            }

            return TypedWireBusinessRuleDescriptorAdapter.FromWire(
                       _client.GetValidationRules(t.AssemblyQualifiedName))
                   ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }

        /// <summary>
        /// These ref factories and GetAllAllowableExemptions return the client's results as they
        /// are.
        /// </summary>
        public IExpenseCalculationBasisPayrollCategoryRef GetNewExpenseCalculationBasisPayrollCategoryRef() =>
            _client.GetNewExpenseCalculationBasisPayrollCategoryRef();

        public IExpenseLimitPayrollCategoryRef GetNewExpenseLimitPayrollCategoryRef() =>
            _client.GetNewExpenseLimitPayrollCategoryRef();

        public IExpenseExemptPayrollCategoryRef GetNewExpenseExemptPayrollCategoryRef() =>
            _client.GetNewExpenseExemptPayrollCategoryRef();

        public IEnumerable<IExpenseExemptPayrollCategorySummary> GetAllAllowableExemptions() =>
            _client.GetAllAllowableExemptions();

        public IExpensePayrollCategory GetNewItem(int grossWagesPayrollCategoryId) =>
            throw new NotSupportedException(
                "GetNewItem(int) is not available on the expense payroll category TypedWire contract.");

        /// <summary>
        /// Throws on a null sequence. A null result for any item counts as no results, and ToArray
        /// runs every validation before returning. For example, items giving two results and null
        /// yield an array of two.
        /// </summary>
        private IEnumerable<IValidationResult> ValidateItems(IEnumerable<IExpensePayrollCategory> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            return items.SelectMany(item => Validate(item) ?? Enumerable.Empty<IValidationResult>()).ToArray();
        }
    }
}
