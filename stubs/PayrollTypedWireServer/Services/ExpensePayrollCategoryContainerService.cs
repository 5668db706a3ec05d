// Stand-in for the payroll service's expense payroll category container (the category's editor).
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class ExpensePayrollCategoryContainerService : IExpensePayrollCategoryContainerTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly ExpensePayrollCategoryService _categories;

        public ExpensePayrollCategoryContainerService(PayrollStore store)
        {
            _store = store;
            _categories = new ExpensePayrollCategoryService(store);
        }

        /// <summary>
        /// Null when no such category is kept.
        /// </summary>
        public ExpensePayrollCategoryContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            IExpensePayrollCategory category = _store.Get<IExpensePayrollCategory>(id);
            return category == null ? null : new ExpensePayrollCategoryContainerCompositeDto { ObjectContainer = Container(category) };
        }

        public ExpensePayrollCategoryContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return new ExpensePayrollCategoryContainerCompositeDto { ObjectContainer = Container(_categories.GetNewItem()) };
        }

        public ValidationOutcomeDto ProcessContainerWithValidation(IExpensePayrollCategoryContainer container)
        {
            IValidationResult[] results;
            IExpensePayrollCategory saved = _categories.Save(container.PayrollCategory, out results);
            return new ValidationOutcomeDto { Success = saved != null, ValidationResults = results, ProcessedContainer = saved == null ? null : Container(saved, container) };
        }

        /// <summary>
        /// Null when the category's rules stop the save.
        /// </summary>
        public IExpensePayrollCategoryContainer ProcessContainer(IExpensePayrollCategoryContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        /// <summary>
        /// The container of a category: its linked employees (after the sent container's links and
        /// unlinks), a new exemption and the category's rules.
        /// </summary>
        private IExpensePayrollCategoryContainer Container(IExpensePayrollCategory category, IExpensePayrollCategoryContainer sent = null)
        {
            IExpensePayrollCategoryContainer container = ARLiveDynamicType<IExpensePayrollCategoryContainer>.NewOrderedInstance();
            container.PayrollCategory = category;
            container.ExemptList = sent?.ExemptList;
            Wire.Set(container, nameof(container.SelectedEmployees), _store.LinkEmployees<IExpensePayrollCategory>(category.Id, sent?.AddLinkedEmployees, sent?.RemoveLinkedEmployees));
            Wire.Set(container, nameof(container.NewExemptionPayrollCategoryRef), _categories.GetNewExpenseExemptPayrollCategoryRef());
            Wire.Set(container, nameof(container.ExpensePayrollCategoryRules), _categories.RuleDescriptors().ToArray());
            return container;
        }
    }
}
