// Stand-in for the payroll service's deduction payroll category container (the category's editor).
using System.Collections.Generic;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.ValueObjects;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DeductionPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class DeductionPayrollCategoryContainerService
        : PayrollCategoryContainerService<IDeductionPayrollCategory, DeductionPayrollCategoryService, IDeductionPayrollCategoryContainer, DeductionPayrollCategoryContainerCompositeDto>,
        IDeductionPayrollCategoryContainerTypedWireService
    {
        public DeductionPayrollCategoryContainerService(PayrollStore store)
            : base(store, new DeductionPayrollCategoryService(store))
        {
        }

        /// <summary>
        /// Saves the category and links and unlinks the container's employees.
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(IDeductionPayrollCategoryContainer container)
        {
            IValidationResult[] results;
            IDeductionPayrollCategoryContainer processed = Process(container, out results);
            return new ValidationOutcomeDto { Success = processed != null, ValidationResults = results, ProcessedContainer = processed };
        }

        protected override IDeductionPayrollCategory Category(IDeductionPayrollCategoryContainer container)
        {
            return container.DeductionPayrollCategory;
        }

        /// <summary>
        /// The container of a category after the sent container's links and unlinks of employees.
        /// Deductions are exempt from tax categories only, which this stand-in does not keep, so
        /// the allowable exemptions are none.
        /// </summary>
        protected override IDeductionPayrollCategoryContainer Container(IDeductionPayrollCategory category, IDeductionPayrollCategoryContainer sent)
        {
            if (sent != null)
            {
                Store.LinkEmployees<IDeductionPayrollCategory>(category.Id, sent.AddLinkedEmployees, sent.RemoveLinkedEmployees);
            }

            IDeductionPayrollCategoryContainer container = ARLiveDynamicType<IDeductionPayrollCategoryContainer>.NewOrderedInstance();
            container.DeductionPayrollCategory = category;
            container.NewDeductionExemptPayrollCategoryRef = ARLiveDynamicType<IDeductionExemptPayrollCategoryRef>.NewOrderedInstance();
            container.AllAllowableExemptions = new List<IDeductionExemptPayrollCategorySummary>();
            return container;
        }
    }
}
