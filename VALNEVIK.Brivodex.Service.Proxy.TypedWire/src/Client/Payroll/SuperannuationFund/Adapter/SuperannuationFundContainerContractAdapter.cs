/*
 * Moves superannuation fund containers between their local form and the dynamic form sent to the
 * service. Both directions copy the writable interface properties with the shared copier, skip the
 * fund, products and electronic service addresses, and then set those three by hand. Outgoing
 * values go onto a new ordered dynamic instance, and incoming values are written onto a given
 * target or onto a new local container.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using VALNEVIK.ARLive.Dynamic;
    using VALNEVIK.Brivodex.API.ApplicationServices.Container;
    using VALNEVIK.Brivodex.API.Entities.PayrollAU;
    using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

    public static class SuperannuationFundContainerContractAdapter
    {
        /// <summary>
        /// These three nested members are set by hand after the generic copy. Names are compared
        /// ordinally.
        /// </summary>
        private static readonly HashSet<string> Excluded = new HashSet<string>(
            new[]
            {
                nameof(ISuperannuationFundContainer.SuperannuationFund),
                nameof(ISuperannuationFundContainer.SuperannuationProducts),
                nameof(ISuperannuationFundContainer.ElectronicServiceAddresses)
            },
            StringComparer.Ordinal);

        /// <summary>
        /// Creates a fresh independent wire dynamic. The source is never mutated.
        /// </summary>
        public static ISuperannuationFundContainer ToWire(ISuperannuationFundContainer source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            var wire = ARLiveDynamicType<ISuperannuationFundContainer>.NewOrderedInstance();
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(source, wire, Excluded);
            wire.SuperannuationFund = source.SuperannuationFund is null ? null : SuperannuationFundClientAdapter.ToWire(source.SuperannuationFund);
            // A null collection stays null. Within a collection, null items are dropped and each
            // remaining one is converted by the fund client adapter, so three products with one
            // null become a two-element array.
            wire.SuperannuationProducts = source.SuperannuationProducts is null ? null : source.SuperannuationProducts
                .Where(item => item != null)
                .Select(SuperannuationFundClientAdapter.ToWire)
                .ToArray();
            wire.ElectronicServiceAddresses = source.ElectronicServiceAddresses is null ? null : source.ElectronicServiceAddresses
                .Where(item => item != null)
                .Select(SuperannuationFundClientAdapter.ToWire)
                .ToArray();
            return wire;
        }

        public static ISuperannuationFundContainer ApplyWire(ISuperannuationFundContainer wire)
        {
            // Creates a new local container and fills it using the two-argument overload.
            var target = new VALNEVIK.Brivodex.ApplicationServices.Container.SuperannuationFundContainer();
            ApplyWire(target, wire);
            return target;
        }

        public static void ApplyWire(ISuperannuationFundContainer target, ISuperannuationFundContainer wire)
        {
            // When both arguments are null, the exception names target, because target is checked
            // first.
            if (target == null || wire == null) throw new ArgumentNullException(target == null ? nameof(target) : nameof(wire));
            TypedWirePropertyCopier.CopyWritableInterfaceProperties(wire, target, Excluded);
            target.SuperannuationFund = wire.SuperannuationFund is null ? null : SuperannuationFundClientAdapter.FromWire(wire.SuperannuationFund);
            // Products and addresses become new arrays without nulls, and each item is kept as
            // received. Only the fund goes through FromWire.
            target.SuperannuationProducts = wire.SuperannuationProducts?.Where(item => item != null).ToArray();
            target.ElectronicServiceAddresses = wire.ElectronicServiceAddresses?.Where(item => item != null).ToArray();
        }
    }
}
