// Stand-in for the payroll service's pay run validation: the pay rules of pays, their lines and pay
// run parameters.
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.DTO;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;

namespace PayrollTypedWireServer.Services
{
    public sealed class PayRunValidationService : IPayRunValidationTypedWireService
    {
        private readonly PayrollStore _store;

        public PayRunValidationService(PayrollStore store)
        {
            _store = store;
        }

        public IValidationResult[] Validate(object entity)
        {
            return Rules(entity).ToArray();
        }

        public IValidationResult[] Validate(object entity, string propertyName)
        {
            return PayrollRules.Only(Rules(entity), new[] { propertyName });
        }

        public IValidationResult[] Validate(object entity, IEnumerable<string> propertyNames)
        {
            return PayrollRules.Only(Rules(entity), propertyNames);
        }

        private IEnumerable<IValidationResult> Rules(object entity)
        {
            if (entity is IEmployeePaymentTemplate template)
            {
                return PayRules.Template(_store, template);
            }

            if (entity is IEmployeePaymentTemplateLineBase line)
            {
                return PayRules.Line(line);
            }

            return entity is IPayRunParameters parameters ? PayRules.Parameters(parameters) : Enumerable.Empty<IValidationResult>();
        }
    }
}
