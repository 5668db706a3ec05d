/*
 * Exposes the after-tax superannuation deduction client through the payroll service interfaces, so
 * code written against ISuperannuationDeductionAfterTaxPayrollCategoryService can run over the
 * typed wire. Each member forwards to the wrapped client and adds only interface-level shaping.
 * That shaping covers three things: casting untyped entities, turning a Type into its
 * assembly-qualified name, and folding a delete outcome into a success flag plus validation
 * results. The company file goes to the base class and, on the default path, also feeds the client
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionAfterTaxPayrollCategory
{
    public sealed class SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade
        : TypedWirePayrollCategoryServiceFacadeBase<ISuperannuationDeductionAfterTaxPayrollCategory>,
        ISuperannuationDeductionAfterTaxPayrollCategoryService,
        IIntSuperannuationDeductionAfterTaxPayrollCategoryService
    {
        /// <summary>
        /// Supplied by a constructor and used by every forwarding member; it is the facade's only
        /// route to the service.
        /// </summary>
        private readonly SuperannuationDeductionAfterTaxPayrollCategoryClient _client;

        /// <summary>
        /// Default path: the factory runs while the arguments to the chained constructor are
        /// evaluated. It therefore throws for a null company file or a missing Application before
        /// the base constructor sees the file.
        /// </summary>
        public SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SuperannuationDeductionAfterTaxPayrollCategoryClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// Accepts a client built elsewhere; the company file still goes to the base class,
        /// independent of how the client was made.
        /// </summary>
        public SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile, SuperannuationDeductionAfterTaxPayrollCategoryClient client)
            : base(companyFile)
        {
            _client = client;
        }

        public override void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        public override bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            // The validating delete returns success and results in one reply. The results are
            // adapted together with a callback that re-reads the item by id, and the method
            // returns the outcome's Success flag.
            var outcome = _client.DeleteItemWithValidation(itemToDelete);
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(outcome.ValidationResults, () => _client.GetItemById(itemToDelete));
            return outcome.Success;
        }

        public ISuperannuationDeductionAfterTaxPayrollCategory GetItemById(int id) => _client.GetItemById(id);

        public IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            // Checked here because AssemblyQualifiedName is read next. The rules it returns are
            // converted by FromWire, and a null conversion becomes an empty sequence.
            if (type == null) throw new ArgumentNullException("type");
            return TypedWireBusinessRuleDescriptorAdapter.FromWire(_client.GetValidationRules(type.AssemblyQualifiedName))
                ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }

        /// <summary>
        /// The cast throws InvalidCastException for an entity of another type. A null entity passes
        /// the cast and is then rejected by the client's own null check.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity) => _client.Validate((ISuperannuationDeductionAfterTaxPayrollCategory)entity);

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName) => _client.Validate((ISuperannuationDeductionAfterTaxPayrollCategory)entity, propertyName);

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames) => _client.Validate((ISuperannuationDeductionAfterTaxPayrollCategory)entity, propertyNames);

        public ISuperannuationDeductionAfterTaxPayrollCategory UpdateItem(ISuperannuationDeductionAfterTaxPayrollCategory item) => _client.UpdateItem(item);

        public API.ValueObjects.ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef() => _client.GetNewSuperannuationCalculationBasisPayrollCategoryRef();

        public API.ValueObjects.ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef() => _client.GetNewSuperannuationLimitPayrollCategoryRef();

        public API.ValueObjects.ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef() => _client.GetNewSuperannuationExemptPayrollCategoryRef();

        public IEnumerable<API.ValueObjects.ISuperannuationExemptPayrollCategorySummary> GetAllAllowableExemptions() => _client.GetAllAllowableExemptions();

        /// <summary>
        /// This operation is not offered over this wire; the call throws whatever the base class's
        /// Unsupported helper builds.
        /// </summary>
        public ISuperannuationDeductionAfterTaxPayrollCategory GetNewItem(int id) => throw Unsupported("GetNewItem");
    }
}
