/*
 * Converts Single Touch Payroll containers between the local model and the wire objects used by
 * the service. ToWire builds a dynamic wire instance, copies the phase 2 flag and converts the
 * readiness check filter, copying its two id lists separately from its other properties. FromWire
 * builds a concrete container from a wire object and rebuilds a filter carrying only the two id
 * lists. Null filters stay null in both directions, while a null container or wire object throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SingleTouchPayroll.Adapters
{
    public static class SingleTouchPayrollContainerContractAdapter
    {
        public static ISingleTouchPayrollContainer ToWire(ISingleTouchPayrollContainer container)
        {
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }

            var wire = ARLiveDynamicType<ISingleTouchPayrollContainer>.NewOrderedInstance();

            wire.IsTransitioningToPhase2 = container.IsTransitioningToPhase2;
            // Uses the private filter overload; a null filter leaves this property null.
            wire.SingleTouchPayrollReadinessCheckFilter =
                ToWire(container.SingleTouchPayrollReadinessCheckFilter);

            return wire;
        }

        public static ISingleTouchPayrollContainer FromWire(ISingleTouchPayrollContainer wire)
        {
            if (wire == null)
            {
                throw new ArgumentNullException("wire");
            }

            return new VALNEVIK.Brivodex.ApplicationServices.Container.SingleTouchPayrollContainer
            {
                IsTransitioningToPhase2 = wire.IsTransitioningToPhase2,
                SingleTouchPayrollReadinessCheckFilter =
                    ToLegacy(wire.SingleTouchPayrollReadinessCheckFilter)
            };
        }

        private static ISingleTouchPayrollReadinessCheckFilter ToWire(
            ISingleTouchPayrollReadinessCheckFilter filter)
        {
            if (filter == null)
            {
                return null;
            }

            // The copier is given the list names in FilterExcluded, and the two lists are then set
            // here from fresh copies, so the wire filter shares no list instance with the source.
            var wire = TypedWirePropertyCopier.CreateWire<ISingleTouchPayrollReadinessCheckFilter>(
                filter, FilterExcluded);

            wire.EmployeeIds = CopyIds(filter.EmployeeIds);
            wire.PayrollCategoryIds = CopyIds(filter.PayrollCategoryIds);
            return wire;
        }

        private static ISingleTouchPayrollReadinessCheckFilter ToLegacy(
            ISingleTouchPayrollReadinessCheckFilter wire)
        {
            if (wire == null)
            {
                return null;
            }

            // Only the two id lists are set on the rebuilt filter.
            return new VALNEVIK.Brivodex.API.ApplicationServices.Container.SingleTouchPayrollReadinessCheckFilter
            {
                EmployeeIds = CopyIds(wire.EmployeeIds),
                PayrollCategoryIds = CopyIds(wire.PayrollCategoryIds)
            };
        }

        /// <summary>
        /// ToList makes a new list, so later changes on either side do not reach the other. Null
        /// stays null, and an empty list gives a new empty list.
        /// </summary>
        private static IList<int> CopyIds(IList<int> source)
        {
            return source == null ? null : source.ToList();
        }

        /// <summary>
        /// Ordinal comparison, so these names match only with exact case.
        /// </summary>
        private static readonly HashSet<string> FilterExcluded = new HashSet<string>(StringComparer.Ordinal)
        {
            "EmployeeIds",
            "PayrollCategoryIds"
        };
    }
}
