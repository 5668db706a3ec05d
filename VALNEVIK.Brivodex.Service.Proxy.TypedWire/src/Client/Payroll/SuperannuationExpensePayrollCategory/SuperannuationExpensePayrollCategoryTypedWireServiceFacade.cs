/*
 * Implements ISuperannuationExpensePayrollCategoryService by forwarding deletes, lookups,
 * reference factories and rate updates to a typed-wire SuperannuationExpensePayrollCategoryClient.
 * Validation is routed by the entity's runtime type. After-tax and before-tax superannuation
 * deduction categories go to sibling facades for the same company file. Those facades are injected
 * through the internal constructor or created on first use and then kept in fields. Any other
 * entity is cast to the expense category and validated by the client. GetNewItem is not supported
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionAfterTaxPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationDeductionBeforeTaxPayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationExpensePayrollCategory;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationExpensePayrollCategory;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationExpensePayrollCategory
{
    public sealed class SuperannuationExpensePayrollCategoryTypedWireServiceFacade :
        TypedWirePayrollCategoryServiceFacadeBase<ISuperannuationExpensePayrollCategory>,
        ISuperannuationExpensePayrollCategoryService
    {
        /// <summary>
        /// Every remote call this facade makes goes through this client.
        /// </summary>
        private readonly SuperannuationExpensePayrollCategoryClient _client;
        /// <summary>
        /// Null until injected or until the first validation of a matching deduction type. After
        /// that the same instance is reused for every later call.
        /// </summary>
        private SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade _afterTax;
        private SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade _beforeTax;

        /// <summary>
        /// The factory runs while the arguments are evaluated, so a null companyFile or one with no
        /// Application throws before the base constructor runs.
        /// </summary>
        public SuperannuationExpensePayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile)
            : this(companyFile, SuperannuationExpensePayrollCategoryClientFactory.Create(companyFile))
        {
        }

        /// <summary>
        /// The sibling facades stay null with this overload and are built lazily by AfterTaxFacade
        /// and BeforeTaxFacade.
        /// </summary>
        public SuperannuationExpensePayrollCategoryTypedWireServiceFacade(ICompanyFile companyFile, SuperannuationExpensePayrollCategoryClient client)
            : base(companyFile)
        {
            _client = client;
        }

        /// <summary>
        /// Lets code inside the assembly pre-seed the sibling facades. When these arguments are
        /// non-null, the lazy getters return them and never construct their own.
        /// </summary>
        internal SuperannuationExpensePayrollCategoryTypedWireServiceFacade(
            ICompanyFile companyFile,
            SuperannuationExpensePayrollCategoryClient client,
            SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade afterTax,
            SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade beforeTax)
            : this(companyFile, client)
        {
            _afterTax = afterTax;
            _beforeTax = beforeTax;
        }

        public override void DeleteItem(int itemToDelete)
        {
            _client.DeleteItem(itemToDelete);
        }

        /// <summary>
        /// The success flag comes straight from the client's outcome. The wire validation results
        /// pass through ApplyWireAfterDelete with a lambda that re-reads the item by the same id,
        /// so the lookup runs only if the adapter invokes it.
        /// </summary>
        public override bool DeleteItem(int itemToDelete, out IEnumerable<IValidationResult> results)
        {
            var outcome = _client.DeleteItemWithValidation(itemToDelete);
            results = ValidationResultContractAdapter.ApplyWireAfterDelete(outcome.ValidationResults, () => _client.GetItemById(itemToDelete));
            return outcome.Success;
        }

        public ISuperannuationExpensePayrollCategory GetItemById(int id)
        {
            return _client.GetItemById(id);
        }

        /// <summary>
        /// Hides the base member with "new". The type travels to the service as its
        /// assembly-qualified name, and a null adapter result becomes an empty sequence so callers
        /// can always enumerate.
        /// </summary>
        public new IEnumerable<IBusinessRuleDescriptor> GetValidationRules(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            var wire = _client.GetValidationRules(type.AssemblyQualifiedName);
            return TypedWireBusinessRuleDescriptorAdapter.FromWire(wire) ?? Enumerable.Empty<IBusinessRuleDescriptor>();
        }

        /// <summary>
        /// Each Validate overload hands three lambdas to ValidateOnMatchingFacade, and only the one
        /// matching the entity's type is executed.
        /// </summary>
        public IEnumerable<IValidationResult> Validate(object entity)
        {
            return ValidateOnMatchingFacade(
                entity,
                afterTax => afterTax.Validate(entity),
                beforeTax => beforeTax.Validate(entity),
                expense => _client.Validate(expense));
        }

        public IEnumerable<IValidationResult> Validate(object entity, string propertyName)
        {
            return ValidateOnMatchingFacade(
                entity,
                afterTax => afterTax.Validate(entity, propertyName),
                beforeTax => beforeTax.Validate(entity, propertyName),
                expense => _client.Validate(expense, propertyName));
        }

        public IEnumerable<IValidationResult> Validate(object entity, IEnumerable<string> propertyNames)
        {
            return ValidateOnMatchingFacade(
                entity,
                afterTax => afterTax.Validate(entity, propertyNames),
                beforeTax => beforeTax.Validate(entity, propertyNames),
                expense => _client.Validate(expense, propertyNames));
        }

        /// <summary>
        /// The order of checks decides the route. An entity implementing both deduction interfaces
        /// goes to the after-tax facade. A null entity fails both "is" checks and is passed on as
        /// null. Any other object that is not an ISuperannuationExpensePayrollCategory throws
        /// InvalidCastException at the cast.
        /// </summary>
        private IEnumerable<IValidationResult> ValidateOnMatchingFacade(
            object entity,
            Func<SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade, IEnumerable<IValidationResult>> afterTax,
            Func<SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade, IEnumerable<IValidationResult>> beforeTax,
            Func<ISuperannuationExpensePayrollCategory, IEnumerable<IValidationResult>> expense)
        {
            if (entity is ISuperannuationDeductionAfterTaxPayrollCategory)
            {
                return afterTax(AfterTaxFacade());
            }

            if (entity is ISuperannuationDeductionBeforeTaxPayrollCategory)
            {
                return beforeTax(BeforeTaxFacade());
            }

            return expense((ISuperannuationExpensePayrollCategory)entity);
        }

        /// <summary>
        /// Built from the base's CompanyFile on the first call, and returned from the field on
        /// every later call.
        /// </summary>
        private SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade AfterTaxFacade()
        {
            if (_afterTax == null)
            {
                _afterTax = new SuperannuationDeductionAfterTaxPayrollCategoryTypedWireServiceFacade(CompanyFile);
            }

            return _afterTax;
        }

        private SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade BeforeTaxFacade()
        {
            if (_beforeTax == null)
            {
                _beforeTax = new SuperannuationDeductionBeforeTaxPayrollCategoryTypedWireServiceFacade(CompanyFile);
            }

            return _beforeTax;
        }

        /// <summary>
        /// This and the lookups below are direct passthroughs to the client, with no local
        /// conversion.
        /// </summary>
        public ISuperannuationCalculationBasisPayrollCategoryRef GetNewSuperannuationCalculationBasisPayrollCategoryRef()
        {
            return _client.GetNewSuperannuationCalculationBasisPayrollCategoryRef();
        }

        public ISuperannuationLimitPayrollCategoryRef GetNewSuperannuationLimitPayrollCategoryRef()
        {
            return _client.GetNewSuperannuationLimitPayrollCategoryRef();
        }

        public ISuperannuationExemptPayrollCategoryRef GetNewSuperannuationExemptPayrollCategoryRef()
        {
            return _client.GetNewSuperannuationExemptPayrollCategoryRef();
        }

        public IEnumerable<ISuperannuationExemptPayrollCategorySummary> GetAllAllowableExemptions()
        {
            return _client.GetAllAllowableExemptions();
        }

        public IEnumerable<ISuperannuationExpensePayrollCategory> GetSuperannuationGuaranteeCategories()
        {
            return _client.GetSuperannuationGuaranteeCategories();
        }

        /// <summary>
        /// The dictionary reaches the client unchanged; no checks are made locally.
        /// </summary>
        public void UpdateSuperRatesForPayrollCategories(IDictionary<int, decimal> payrollCategoriesWithRates)
        {
            _client.UpdateSuperRatesForPayrollCategories(payrollCategoriesWithRates);
        }

        /// <summary>
        /// Always throws the exception produced by the base's Unsupported helper, so new items
        /// cannot be created through this facade.
        /// </summary>
        public ISuperannuationExpensePayrollCategory GetNewItem(int id)
        {
            throw Unsupported("GetNewItem");
        }
    }
}
