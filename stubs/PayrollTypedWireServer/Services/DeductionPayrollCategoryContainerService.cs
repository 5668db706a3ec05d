// Stand-in for the payroll service's deduction payroll category container (the category's editor).
using System.Collections.Generic;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class DeductionPayrollCategoryContainerService : IDeductionPayrollCategoryContainerTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly DeductionPayrollCategoryService _categories;

        public DeductionPayrollCategoryContainerService(PayrollStore store)
        {
            _store = store;
            _categories = new DeductionPayrollCategoryService(store);
        }

        /// <summary>
        /// Null when no such category is kept.
        /// </summary>
        public DeductionPayrollCategoryContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id)
        {
            IDeductionPayrollCategory category = _store.Get<IDeductionPayrollCategory>(id);
            return category == null ? null : new DeductionPayrollCategoryContainerCompositeDto { ObjectContainer = Container(category) };
        }

        public DeductionPayrollCategoryContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions)
        {
            return new DeductionPayrollCategoryContainerCompositeDto { ObjectContainer = Container(_categories.GetNewItem()) };
        }

        /// <summary>
        /// Saves the category and links and unlinks the container's employees.
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(IDeductionPayrollCategoryContainer container)
        {
            IValidationResult[] results;
            IDeductionPayrollCategory saved = _categories.Save(container.DeductionPayrollCategory, out results);
            if (saved != null)
            {
                _store.LinkEmployees<IDeductionPayrollCategory>(saved.Id, container.AddLinkedEmployees, container.RemoveLinkedEmployees);
            }

            return new ValidationOutcomeDto { Success = saved != null, ValidationResults = results, ProcessedContainer = saved == null ? null : Container(saved) };
        }

        /// <summary>
        /// Null when the category's rules stop the save.
        /// </summary>
        public IDeductionPayrollCategoryContainer ProcessContainer(IDeductionPayrollCategoryContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        /// <summary>
        /// Deductions are exempt from tax categories only, which this stand-in does not keep, so
        /// the allowable exemptions are none.
        /// </summary>
        private static IDeductionPayrollCategoryContainer Container(IDeductionPayrollCategory category)
        {
            IDeductionPayrollCategoryContainer container = ARLiveDynamicType<IDeductionPayrollCategoryContainer>.NewOrderedInstance();
            container.DeductionPayrollCategory = category;
            container.NewDeductionExemptPayrollCategoryRef = ARLiveDynamicType<IDeductionExemptPayrollCategoryRef>.NewOrderedInstance();
            container.AllAllowableExemptions = new List<IDeductionExemptPayrollCategorySummary>();
            return container;
        }
    }
}
