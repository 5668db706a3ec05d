// Stand-in for the payroll service's employment classification operations.
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;

namespace PayrollTypedWireServer.Services
{
    public sealed class EmploymentClassificationService : EntityService<IEmploymentClassification>, IEmploymentClassificationTypedWireService
    {
        public EmploymentClassificationService(PayrollStore store)
            : base(store, nameof(IEmploymentClassification.Description))
        {
        }

        public ValidationOutcomeDto InsertItemWithValidation(IEmploymentClassification item)
        {
            Wire.Set(item, nameof(item.Id), 0);
            return Outcome(item);
        }

        public ValidationOutcomeDto UpdateItemWithValidation(IEmploymentClassification item)
        {
            return GetItemById(item.Id) == null
                ? new ValidationOutcomeDto { ValidationResults = new[] { PayrollRules.Result(Severity.Error, nameof(item.Id), "NotFound") } }
                : Outcome(item);
        }

        public ValidationOutcomeDto DeleteItemWithValidation(int itemToDelete)
        {
            IValidationResult[] results;
            return new ValidationOutcomeDto { Success = Delete(itemToDelete, out results), ValidationResults = results };
        }

        private ValidationOutcomeDto Outcome(IEmploymentClassification item)
        {
            IValidationResult[] results;
            IEmploymentClassification saved = Save(item, out results);
            return new ValidationOutcomeDto { Success = saved != null, ValidationResults = results, SavedItem = saved };
        }
    }
}
