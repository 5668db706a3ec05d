// Stand-in for the payroll service's entitlement payroll category container (the category's editor).
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class EntitlementPayrollCategoryContainerService
        : PayrollCategoryContainerService<IEntitlementPayrollCategory, EntitlementPayrollCategoryService, IEntitlementPayrollCategoryContainer, EntitlementPayrollCategoryContainerCompositeDto>,
        IEntitlementPayrollCategoryContainerTypedWireService
    {
        public EntitlementPayrollCategoryContainerService(PayrollStore store)
            : base(store, new EntitlementPayrollCategoryService(store))
        {
        }

        public ValidationOutcomeDto ProcessContainerWithValidation(IEntitlementPayrollCategoryContainer container)
        {
            IValidationResult[] results;
            IEntitlementPayrollCategoryContainer processed = Process(container, out results);
            return new ValidationOutcomeDto { Success = processed != null, ValidationResults = results, ProcessedContainer = processed };
        }

        protected override IEntitlementPayrollCategory Category(IEntitlementPayrollCategoryContainer container)
        {
            return container.PayrollCategory;
        }

        /// <summary>
        /// The container of a category: its linked employees (after the sent container's links and
        /// unlinks), a new exemption and the category's rules.
        /// </summary>
        protected override IEntitlementPayrollCategoryContainer Container(IEntitlementPayrollCategory category, IEntitlementPayrollCategoryContainer sent)
        {
            IEntitlementPayrollCategoryContainer container = ARLiveDynamicType<IEntitlementPayrollCategoryContainer>.NewOrderedInstance();
            container.PayrollCategory = category;
            container.ExemptList = sent?.ExemptList;
            Wire.Set(container, nameof(container.SelectedEmployees), Store.LinkEmployees<IEntitlementPayrollCategory>(category.Id, sent?.AddLinkedEmployees, sent?.RemoveLinkedEmployees));
            Wire.Set(container, nameof(container.NewExemptionPayrollCategoryRef), Categories.GetNewExemptionPayrollCategoryRef());
            Wire.Set(container, nameof(container.EntitlementPayrollCategoryRules), Categories.RuleDescriptors().ToArray());
            return container;
        }
    }
}
