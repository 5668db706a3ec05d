// Stand-in for the payroll service's wages payroll category operations.
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.WagesPayrollCategory;

namespace PayrollTypedWireServer.Services
{
    public sealed class WagesPayrollCategoryService : EntityService<IWagesPayrollCategory>, IWagesPayrollCategoryTypedWireService
    {
        /// <summary>
        /// The names of the two system wages categories every company file has.
        /// </summary>
        public const string BaseHourly = "Base Hourly";
        public const string BaseSalary = "Base Salary";

        public WagesPayrollCategoryService(PayrollStore store)
            : base(store)
        {
        }

        public IWagesPayrollCategory GetSystemHourlyWages()
        {
            return SystemWages(BaseHourly, "Hourly");
        }

        public IWagesPayrollCategory GetSystemSalaryWages()
        {
            return SystemWages(BaseSalary, "Salary");
        }

        public ValidationOutcomeDto InsertItemWithValidation(IWagesPayrollCategory item)
        {
            IValidationResult[] results = Validate(item);
            IWagesPayrollCategory saved = PayrollRules.Blocks(results) ? null : Store.Insert(item);
            return new ValidationOutcomeDto { Success = saved != null, ValidationResults = results, SavedItem = saved };
        }

        /// <summary>
        /// Before an update: the category must be kept already, and its name rules hold.
        /// </summary>
        public IValidationResult[] PreUpdateValidation(IWagesPayrollCategory item)
        {
            IValidationResult[] results = Validate(item);
            return Store.Get<IWagesPayrollCategory>(item.Id) == null
                ? results.Concat(new[] { PayrollRules.Result(Severity.Error, "Id", "NotFound") }).ToArray()
                : results;
        }

        /// <summary>
        /// The system categories stay.
        /// </summary>
        protected override IEnumerable<IValidationResult> DeleteRules(int itemToDelete)
        {
            IWagesPayrollCategory wages = Store.Get<IWagesPayrollCategory>(itemToDelete);
            return wages != null && (wages.Name == BaseHourly || wages.Name == BaseSalary)
                ? new[] { PayrollRules.Result(Severity.Critical, "Id", "SystemCategory") }
                : base.DeleteRules(itemToDelete);
        }

        /// <summary>
        /// The system categories are made the first time they are asked for.
        /// </summary>
        private IWagesPayrollCategory SystemWages(string name, string wageType)
        {
            IWagesPayrollCategory wages = Store.All<IWagesPayrollCategory>().FirstOrDefault(w => w.Name == name);
            if (wages == null)
            {
                wages = GetNewItem();
                wages.Name = name;
                wages.WageType = wageType;
                wages = Store.Insert(wages);
            }

            return wages;
        }
    }
}
