// Stand-in for the payroll service's expense payroll category container (the category's editor).
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.ExpensePayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class ExpensePayrollCategoryContainerService
        : PayrollCategoryContainerService<IExpensePayrollCategory, ExpensePayrollCategoryService, IExpensePayrollCategoryContainer, ExpensePayrollCategoryContainerCompositeDto>,
        IExpensePayrollCategoryContainerTypedWireService
    {
        public ExpensePayrollCategoryContainerService(PayrollStore store)
            : base(store, new ExpensePayrollCategoryService(store))
        {
        }

        public ValidationOutcomeDto ProcessContainerWithValidation(IExpensePayrollCategoryContainer container)
        {
            IValidationResult[] results;
            IExpensePayrollCategoryContainer processed = Process(container, out results);
            return new ValidationOutcomeDto { Success = processed != null, ValidationResults = results, ProcessedContainer = processed };
        }

        protected override IExpensePayrollCategory Category(IExpensePayrollCategoryContainer container)
        {
            return container.PayrollCategory;
        }

        /// <summary>
        /// The container of a category: its linked employees (after the sent container's links and
        /// unlinks), a new exemption and the category's rules.
        /// </summary>
        protected override IExpensePayrollCategoryContainer Container(IExpensePayrollCategory category, IExpensePayrollCategoryContainer sent)
        {
            IExpensePayrollCategoryContainer container = ARLiveDynamicType<IExpensePayrollCategoryContainer>.NewOrderedInstance();
            container.PayrollCategory = category;
            container.ExemptList = sent?.ExemptList;
            Wire.Set(container, nameof(container.SelectedEmployees), Store.LinkEmployees<IExpensePayrollCategory>(category.Id, sent?.AddLinkedEmployees, sent?.RemoveLinkedEmployees));
            Wire.Set(container, nameof(container.NewExemptionPayrollCategoryRef), Categories.GetNewExpenseExemptPayrollCategoryRef());
            Wire.Set(container, nameof(container.ExpensePayrollCategoryRules), Categories.RuleDescriptors().ToArray());
            return container;
        }
    }
}
