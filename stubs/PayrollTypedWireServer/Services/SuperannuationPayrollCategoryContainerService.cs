// Stand-in for the payroll service's superannuation payroll category container (the editor of the
// expense, deduction before tax and deduction after tax categories).
using System;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationPayrollCategoryContainerService : ISuperannuationPayrollCategoryContainerTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly SuperannuationExpensePayrollCategoryService _expenses;
        private readonly SuperannuationDeductionBeforeTaxPayrollCategoryService _beforeTax;
        private readonly SuperannuationDeductionAfterTaxPayrollCategoryService _afterTax;

        public SuperannuationPayrollCategoryContainerService(PayrollStore store)
        {
            _store = store;
            _expenses = new SuperannuationExpensePayrollCategoryService(store);
            _beforeTax = new SuperannuationDeductionBeforeTaxPayrollCategoryService(store);
            _afterTax = new SuperannuationDeductionAfterTaxPayrollCategoryService(store);
        }

        public SuperannuationPayrollCategoryContainerCompositeDto GetNewSuperannuationExpenseServiceContainerObject(IObjectSetVersion[] objectSetVersions)
        {
            return Composite(_expenses.GetNewItem());
        }

        public SuperannuationPayrollCategoryContainerCompositeDto GetNewSuperannuationDeductionAfterTaxServiceContainerObject(IObjectSetVersion[] objectSetVersions)
        {
            return Composite(_afterTax.GetNewItem());
        }

        public SuperannuationPayrollCategoryContainerCompositeDto GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(IObjectSetVersion[] objectSetVersions)
        {
            return Composite(_beforeTax.GetNewItem());
        }

        public SuperannuationPayrollCategoryContainerCompositeDto GetByIdSuperannuationExpenseServiceContainerObject(IObjectSetVersion[] objectSetVersions, int id)
        {
            return Composite(_expenses.GetItemById(id));
        }

        public SuperannuationPayrollCategoryContainerCompositeDto GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(IObjectSetVersion[] objectSetVersions, int id)
        {
            return Composite(_afterTax.GetItemById(id));
        }

        public SuperannuationPayrollCategoryContainerCompositeDto GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(IObjectSetVersion[] objectSetVersions, int id)
        {
            return Composite(_beforeTax.GetItemById(id));
        }

        /// <summary>
        /// Saves the container's category with the service of its kind and links and unlinks the
        /// container's employees.
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(ISuperannuationPayrollCategoryContainer container)
        {
            ISuperannuationPayrollCategory category = container.SuperannuationPayrollCategory;
            if (category is ISuperannuationExpensePayrollCategory)
            {
                return Process(_expenses, (ISuperannuationExpensePayrollCategory)category, container);
            }

            if (category is ISuperannuationDeductionBeforeTaxPayrollCategory)
            {
                return Process(_beforeTax, (ISuperannuationDeductionBeforeTaxPayrollCategory)category, container);
            }

            if (category is ISuperannuationDeductionAfterTaxPayrollCategory)
            {
                return Process(_afterTax, (ISuperannuationDeductionAfterTaxPayrollCategory)category, container);
            }

            throw new ArgumentException("The container holds no superannuation expense or deduction category.");
        }

        /// <summary>
        /// Null when the category's rules stop the save.
        /// </summary>
        public ISuperannuationPayrollCategoryContainer ProcessContainer(ISuperannuationPayrollCategoryContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        private ValidationOutcomeDto Process<T>(EntityService<T> service, T category, ISuperannuationPayrollCategoryContainer sent) where T : class, ISuperannuationPayrollCategory
        {
            IValidationResult[] results;
            T saved = service.Save(category, out results);
            return new ValidationOutcomeDto { Success = saved != null, ValidationResults = results, ProcessedContainer = saved == null ? null : Container(saved, sent) };
        }

        /// <summary>
        /// Null when no such category is kept.
        /// </summary>
        private SuperannuationPayrollCategoryContainerCompositeDto Composite<T>(T category) where T : class, ISuperannuationPayrollCategory
        {
            return category == null ? null : new SuperannuationPayrollCategoryContainerCompositeDto { ObjectContainer = Container(category, null) };
        }

        private ISuperannuationPayrollCategoryContainer Container<T>(T category, ISuperannuationPayrollCategoryContainer sent) where T : class, ISuperannuationPayrollCategory
        {
            ISuperannuationPayrollCategoryContainer container = ARLiveDynamicType<ISuperannuationPayrollCategoryContainer>.NewOrderedInstance();
            container.SuperannuationPayrollCategory = category;
            container.SelectedLinkedEmployees = _store.LinkEmployees<T>(category.Id, sent?.AddLinkedEmployees, sent?.RemoveLinkedEmployees);
            return container;
        }
    }
}
