// Stand-in for the payroll service's entitlement payroll category container (the category's editor).
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EntitlementPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class EntitlementPayrollCategoryContainerService : IEntitlementPayrollCategoryContainerTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly EntitlementPayrollCategoryService _categories;

        public EntitlementPayrollCategoryContainerService(PayrollStore store)
        {
            _store = store;
            _categories = new EntitlementPayrollCategoryService(store);
        }

        /// <summary>
        /// Null when no such category is kept.
        /// </summary>
        public EntitlementPayrollCategoryContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            IEntitlementPayrollCategory category = _store.Get<IEntitlementPayrollCategory>(id);
            return category == null ? null : new EntitlementPayrollCategoryContainerCompositeDto { ObjectContainer = Container(category) };
        }

        public EntitlementPayrollCategoryContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return new EntitlementPayrollCategoryContainerCompositeDto { ObjectContainer = Container(_categories.GetNewItem()) };
        }

        public ValidationOutcomeDto ProcessContainerWithValidation(IEntitlementPayrollCategoryContainer container)
        {
            IValidationResult[] results;
            IEntitlementPayrollCategory saved = _categories.Save(container.PayrollCategory, out results);
            return new ValidationOutcomeDto { Success = saved != null, ValidationResults = results, ProcessedContainer = saved == null ? null : Container(saved, container) };
        }

        /// <summary>
        /// Null when the category's rules stop the save.
        /// </summary>
        public IEntitlementPayrollCategoryContainer ProcessContainer(IEntitlementPayrollCategoryContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        /// <summary>
        /// The container of a category: its linked employees (after the sent container's links and
        /// unlinks), a new exemption and the category's rules.
        /// </summary>
        private IEntitlementPayrollCategoryContainer Container(IEntitlementPayrollCategory category, IEntitlementPayrollCategoryContainer sent = null)
        {
            IEntitlementPayrollCategoryContainer container = ARLiveDynamicType<IEntitlementPayrollCategoryContainer>.NewOrderedInstance();
            container.PayrollCategory = category;
            container.ExemptList = sent?.ExemptList;
            Wire.Set(container, nameof(container.SelectedEmployees), _store.LinkEmployees<IEntitlementPayrollCategory>(category.Id, sent?.AddLinkedEmployees, sent?.RemoveLinkedEmployees));
            Wire.Set(container, nameof(container.NewExemptionPayrollCategoryRef), _categories.GetNewExemptionPayrollCategoryRef());
            Wire.Set(container, nameof(container.EntitlementPayrollCategoryRules), _categories.RuleDescriptors().ToArray());
            return container;
        }
    }
}
