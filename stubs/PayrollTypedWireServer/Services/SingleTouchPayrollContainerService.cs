// Stand-in for the payroll service's Single Touch Payroll container: the company's registration and
// the readiness check of its employees and the payroll categories they are paid by.
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SingleTouchPayroll;

namespace PayrollTypedWireServer.Services
{
    public sealed class SingleTouchPayrollContainerService : ISingleTouchPayrollContainerTypedWireService
    {
        private readonly PayrollStore _store;

        public SingleTouchPayrollContainerService(PayrollStore store)
        {
            _store = store;
        }

        /// <summary>
        /// A registered company moves on to phase 2. The check covers every employee and the
        /// categories of their standard pay.
        /// </summary>
        public SingleTouchPayrollContainerCompositeDto GetCompositeObject(IObjectSetVersion[] setVersions)
        {
            ISingleTouchPayrollContainer container = ARLiveDynamicType<ISingleTouchPayrollContainer>.NewOrderedInstance();
            container.IsTransitioningToPhase2 = _store.IsStpRegistered;
            container.SingleTouchPayrollReadinessCheckFilter = ARLiveDynamicType<ISingleTouchPayrollReadinessCheckFilter>.NewOrderedInstance();
            container.SingleTouchPayrollReadinessCheckFilter.EmployeeIds = _store.EmployeePayrollDetails.Keys.ToList();
            container.SingleTouchPayrollReadinessCheckFilter.PayrollCategoryIds = _store.EmployeePayrollDetails.Values
                .SelectMany(detail => detail.StandardPay)
                .Select(line => line.PayrollCategoryId)
                .Where(id => id != 0)
                .Distinct()
                .ToList();
            return new SingleTouchPayrollContainerCompositeDto { ObjectContainer = container };
        }

        /// <summary>
        /// The company must be registered, the employees and categories checked must exist.
        /// </summary>
        public IValidationResult[] GetValidationResults(ISingleTouchPayrollContainer container)
        {
            var results = new List<IValidationResult>();
            if (!_store.IsStpRegistered)
            {
                results.Add(PayrollRules.Result(Severity.Error, "IsStpRegistered", "NotRegistered"));
            }

            ISingleTouchPayrollReadinessCheckFilter filter = container.SingleTouchPayrollReadinessCheckFilter;
            results.AddRange((filter?.EmployeeIds ?? new int[0])
                .Where(id => _store.Get<ICard>(id) == null)
                .Select(id => PayrollRules.Result(Severity.Error, nameof(filter.EmployeeIds), "NotFound")));
            results.AddRange((filter?.PayrollCategoryIds ?? new int[0])
                .Where(id => PayRules.LineKind(_store, id) == null)
                .Select(id => PayrollRules.Result(Severity.Error, nameof(filter.PayrollCategoryIds), "NotFound")));
            return results.ToArray();
        }

        public void UpdateIsStpRegisteredCompanyPropertyService(bool isStpRegistered)
        {
            _store.IsStpRegistered = isStpRegistered;
        }
    }
}
