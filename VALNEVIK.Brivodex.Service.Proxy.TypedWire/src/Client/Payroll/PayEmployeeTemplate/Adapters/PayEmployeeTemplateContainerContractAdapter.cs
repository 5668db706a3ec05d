/*
 * Converts a pay employee template container to a copy and applies such a copy back onto a
 * container. Plain properties are copied generically, while the names in
 * ContainerExcludedProperties are handled one by one. The nested template goes through
 * EmployeePaymentTemplateContractAdapter, the payment event, pay run and addresses through
 * CreateWire, and the period and date values through TypedWireReadonlyLeafSetter or the concrete
 * container's setters. The single-argument ApplyWire builds a new PayEmployeeTemplateContainer and
 * patches it through the two-argument overload.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayEmployeeTemplate.Adapters
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.ValueObjects;
    using VALNEVIK.Brivodex.ApplicationServices.Container;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

    /// <summary>
    /// Converts <see cref="IPayEmployeeTemplateContainer"/> between
    /// magic-proxy instances and the cross-domain proxies the typed
    /// wire middleware serialises.
    /// </summary>
    public static class PayEmployeeTemplateContainerContractAdapter
    {
        /// <summary>
        /// Every name listed here is written explicitly after the generic copy, in both ToWire and
        /// ApplyWire. A property added here without matching code below stays unset on the result.
        /// </summary>
        private static readonly HashSet<string> ContainerExcludedProperties =
            new HashSet<string>(StringComparer.Ordinal)
            {
                "EmployeePaymentTemplate",
                "Addresses",
                "EmployeePaymentEventForTemplate",
                "PayRun",
                "PaymentDate",
                "PayPeriodEnd",
                "PayPeriodStart",
                "NumberOfPayPeriods",
            };

        /// <summary>
        /// AmountForeign is left out whenever the payment event is copied, in either direction.
        /// </summary>
        private static readonly HashSet<string> EmployeePaymentEventExcludedProperties =
            new HashSet<string>(StringComparer.Ordinal) { "AmountForeign" };

        public static IPayEmployeeTemplateContainer ToWire(IPayEmployeeTemplateContainer container)
        {
            if (container == null) { throw new ArgumentNullException(nameof(container)); }
            IPayEmployeeTemplateContainer wire =
                ARLiveDynamicType<IPayEmployeeTemplateContainer>.NewOrderedInstance();

            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                container, wire, ContainerExcludedProperties);

            // The nested template goes through its own adapter so that its lines, allocations and
            // time data are converted as well.
            wire.EmployeePaymentTemplate = container.EmployeePaymentTemplate == null
                ? null
                : EmployeePaymentTemplateContractAdapter.ToWire(
                    container.EmployeePaymentTemplate);
            wire.EmployeePaymentEventForTemplate =
                container.EmployeePaymentEventForTemplate == null
                    ? null
                    : TypedWirePropertyCopier.CreateWire(
                        container.EmployeePaymentEventForTemplate,
                        EmployeePaymentEventExcludedProperties);
            wire.PayRun = container.PayRun == null
                ? null
                : TypedWirePropertyCopier.CreateWire(container.PayRun);

            // Read-only leaves on IPayEmployeeTemplateContainer are
            // written through <see cref="TypedWireReadonlyLeafSetter.Set"/>.
            TypedWireReadonlyLeafSetter.Set(wire, "PaymentDate",       container.PaymentDate);
            TypedWireReadonlyLeafSetter.Set(wire, "PayPeriodStart",    container.PayPeriodStart);
            TypedWireReadonlyLeafSetter.Set(wire, "PayPeriodEnd",      container.PayPeriodEnd);
            TypedWireReadonlyLeafSetter.Set(wire, "NumberOfPayPeriods", container.NumberOfPayPeriods);

            // CopyAddresses returns null for null input, so a container without addresses gives
            // the copy a null Addresses.
            TypedWireReadonlyLeafSetter.Set(wire, "Addresses", CopyAddresses(container.Addresses));

            return wire;
        }

        public static IPayEmployeeTemplateContainer ApplyWire(IPayEmployeeTemplateContainer wire)
        {
            if (wire == null) { throw new ArgumentNullException(nameof(wire)); }
            // A new concrete container always takes the first branch of the in-place ApplyWire, so
            // its Addresses is never null afterwards.
            PayEmployeeTemplateContainer container = new PayEmployeeTemplateContainer();
            ApplyWire(container, wire);
            return container;
        }

        /// <summary>
        /// Patch an existing <see cref="IPayEmployeeTemplateContainer"/>
        /// from <paramref name="wire"/> in place.
        /// </summary>
        public static void ApplyWire(
            IPayEmployeeTemplateContainer container,
            IPayEmployeeTemplateContainer wire)
        {
            if (container == null) { throw new ArgumentNullException(nameof(container)); }
            if (wire == null) { throw new ArgumentNullException(nameof(wire)); }

            TypedWirePropertyCopier.CopyWritableInterfaceProperties(
                wire, container, ContainerExcludedProperties);

            // The concrete type exposes setters for these values, so they are assigned directly
            // instead of through the leaf setter.
            if (container is PayEmployeeTemplateContainer concreteContainer)
            {
                // Concrete container with writable setters.
                concreteContainer.PaymentDate        = wire.PaymentDate;
                concreteContainer.PayPeriodStart     = wire.PayPeriodStart;
                concreteContainer.PayPeriodEnd       = wire.PayPeriodEnd;
                concreteContainer.NumberOfPayPeriods = wire.NumberOfPayPeriods;
                // Null wire addresses become an empty dictionary, so the concrete container never
                // ends up holding null.
                concreteContainer.Addresses          = CopyAddresses(wire.Addresses)
                    ?? new Dictionary<int, IAddress>();
            }
            else
            {
                // Any other implementation: write the read-only leaves
                // through the leaf setter.
                TypedWireReadonlyLeafSetter.Set(container, "PaymentDate",        wire.PaymentDate);
                TypedWireReadonlyLeafSetter.Set(container, "PayPeriodStart",     wire.PayPeriodStart);
                TypedWireReadonlyLeafSetter.Set(container, "PayPeriodEnd",       wire.PayPeriodEnd);
                TypedWireReadonlyLeafSetter.Set(container, "NumberOfPayPeriods", wire.NumberOfPayPeriods);
                // For other implementations the existing Addresses dictionary is refilled in
                // place. If it is null, nothing is written.
                ReplaceAddresses(container, wire.Addresses);
            }

            // The payment event and pay run are always replaced by fresh copies, or set to null,
            // rather than patched in place.
            container.EmployeePaymentEventForTemplate =
                wire.EmployeePaymentEventForTemplate == null
                    ? null
                    : TypedWirePropertyCopier.CreateWire(
                        wire.EmployeePaymentEventForTemplate,
                        EmployeePaymentEventExcludedProperties);
            container.PayRun = wire.PayRun == null
                ? null
                : TypedWirePropertyCopier.CreateWire(wire.PayRun);
            // There are three cases. A null wire template clears the container's template; a
            // missing container template is replaced by a converted copy of the wire's; otherwise
            // the existing template is patched in place and keeps its own instance.
            if (wire.EmployeePaymentTemplate == null)
            {
                container.EmployeePaymentTemplate = null;
            }
            else if (container.EmployeePaymentTemplate == null)
            {
                container.EmployeePaymentTemplate =
                    EmployeePaymentTemplateContractAdapter.ToWire(wire.EmployeePaymentTemplate);
            }
            else
            {
                EmployeePaymentTemplateContractAdapter.ApplyWire(
                    container.EmployeePaymentTemplate, wire.EmployeePaymentTemplate);
            }
        }

        /// <summary>
        /// Entries with a null value are dropped, and the rest become copies under the same key, so
        /// {1: a, 2: null} gives {1: copy of a}.
        /// </summary>
        private static IDictionary<int, IAddress> CopyAddresses(
            IDictionary<int, IAddress> addresses)
        {
            if (addresses == null)
            {
                return null;
            }

            // Entries whose value is null are skipped.
            return addresses
                .Where(pair => pair.Value != null)
                .ToDictionary(
                    pair => pair.Key,
                    pair => TypedWirePropertyCopier.CreateWire(pair.Value));
        }

        private static void ReplaceAddresses(
            IPayEmployeeTemplateContainer container,
            IDictionary<int, IAddress> wireAddresses)
        {
            // This only refills an existing dictionary: a null Addresses is left null. Clearing
            // first makes a null wireAddresses leave it empty.
            if (container.Addresses == null)
            {
                return;
            }

            container.Addresses.Clear();
            if (wireAddresses == null)
            {
                return;
            }

            foreach (KeyValuePair<int, IAddress> pair in wireAddresses.Where(p => p.Value != null))
            {
                container.Addresses[pair.Key] = TypedWirePropertyCopier.CreateWire(pair.Value);
            }
        }
    }
}
