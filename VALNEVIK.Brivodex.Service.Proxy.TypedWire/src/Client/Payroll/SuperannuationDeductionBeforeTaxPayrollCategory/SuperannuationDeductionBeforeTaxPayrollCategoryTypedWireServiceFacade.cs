/*
 * Provides the before-tax superannuation deduction payroll category services by forwarding each
 * call to SuperannuationDeductionBeforeTaxPayrollCategoryClient. On top of that, the facade casts
 * arguments, handles null validation rules, and turns a validated delete into a success flag plus
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory
{
    public sealed class SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade : TypedWirePayrollCategoryServiceFacadeBase<ISuperannuationDeductionBeforeTaxPayrollCategory>, ISuperannuationDeductionBeforeTaxPayrollCategoryService, IIntSuperannuationDeductionBeforeTaxPayrollCategoryService
    {
        private readonly SuperannuationDeductionBeforeTaxPayrollCategoryClient _client;
        /// <summary>
        /// Builds its client from the company file through the client factory, which checks the
        /// file and its Application.
        /// </summary>
        public SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile) : this(companyFile, SuperannuationDeductionBeforeTaxPayrollCategoryClientFactory.Create(companyFile)) { }
        /// <summary>
        /// The company file goes to the base class, and the given client is used for every call.
        /// </summary>
        public SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile, SuperannuationDeductionBeforeTaxPayrollCategoryClient client) : base(companyFile) { _client = client; }
        public override void DeleteItem(int itemToDelete) { _client.DeleteItem(itemToDelete); }
        /// <summary>
        /// Deletes through the validating service call and returns its success flag.
        /// ApplyWireAfterDelete converts the results and receives a callback that reloads the item
        /// by id, so that fetch happens only if and when the adapter invokes it.
        /// </summary>
        public override bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            var outcome = _client.DeleteItemWithValidation(itemToDelete);
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(
                outcome.ValidationResults,
                () => _client.GetItemById(itemToDelete));
            return outcome.Success;
        }
        public ISuperannuationDeductionBeforeTaxPayrollCategory GetItemById(int id) { return _client.GetItemById(id); }
        /// <summary>
        /// Rejects a null type, sends its assembly-qualified name, and turns a null converted list
        /// into an empty sequence.
        /// </summary>
        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type) { if (type == null) throw new ArgumentNullException(nameof(type)); return TypedWireBusinessRuleDescriptorAdapter.FromWire(_client.GetValidationRules(type.AssemblyQualifiedName)) ?? Enumerable.Empty<IBusinessRuleDescriptor>(); }
        /// <summary>
        /// The object is cast to the category interface, so an entity of another type throws
        /// InvalidCastException. A null passes the cast and is then rejected by the client.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity) { return _client.Validate((ISuperannuationDeductionBeforeTaxPayrollCategory)entity); }
        public IEnumerable<IValidationResult> Validate(object entity, string propertyName) { return _client.Validate((ISuperannuationDeductionBeforeTaxPayrollCategory)entity, propertyName); }
        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames) { return _client.Validate((ISuperannuationDeductionBeforeTaxPayrollCategory)entity, propertyNames); }
        public ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef() { return _client.GetNewSuperannuationCalculationBasisPayrollCategoryRef(); }
        public ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef() { return _client.GetNewSuperannuationLimitPayrollCategoryRef(); }
        public ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef() { return _client.GetNewSuperannuationExemptPayrollCategoryRef(); }
        public IEnumerable<ISuperannuationExemptPayrollCategorySummary> GetAllAllowableExemptions() { return _client.GetAllAllowableExemptions(); }
        /// <summary>
        /// Not supported here; throws the exception returned by the base class's Unsupported
        /// helper.
        /// </summary>
        public ISuperannuationDeductionBeforeTaxPayrollCategory GetNewItem(int id) { throw Unsupported(nameof(GetNewItem)); }
    }
}
