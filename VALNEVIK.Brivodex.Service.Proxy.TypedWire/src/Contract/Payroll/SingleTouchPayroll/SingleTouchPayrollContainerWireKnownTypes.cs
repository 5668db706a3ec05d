/*
 * Builds the known-type list for the Single Touch Payroll envelope: the shared composite types,
 * wrapper runtime types for the container and its readiness check filter, then the envelope DTO,
 * the readiness check parameter types and the payroll category group type.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.SingleTouchPayroll;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SingleTouchPayroll
{
    /// <summary>
    /// Runtime known type closure for the Single Touch Payroll container
    /// carrier and its Transfer Envelope (<c>SingleTouchPayrollContainerCompositeDto</c>).
    /// </summary>
    public static class SingleTouchPayrollContainerWireKnownTypes
    {
        public static IEnumerable<Type> GetKnownTypes(ICustomAttributeProvider provider)
        {
            foreach(var type in CompositeWireKnownTypes.GetKnownTypes(provider))
            {
                yield return type;
            }

            yield return ARLiveDynamicType<ISingleTouchPayrollContainer>.NewOrderedInstance().GetType();

            yield return ARLiveDynamicType<ISingleTouchPayrollReadinessCheckFilter>.NewOrderedInstance().GetType();
            yield return typeof(SingleTouchPayrollContainerCompositeDto);

            // These four are listed as the types themselves rather than through a dynamic wrapper.
            yield return typeof(StpReadinessCheckEmployeeErrorParams);
            yield return typeof(StpReadinessCheckEmployerErrorParams);
            yield return typeof(StpReadinessCheckPayrollCategoryErrorParams);
            yield return typeof(PayrollCategoryGroupType);
        }
    }
}
