/*
 * Maps a pay run to and from its TypedWire contract with one filtered copy each way, leaving out
 * UID, Lines and Filter in both directions.
 */
using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.PayRun
{
    /// <summary>
    /// Client adapter for PayRun.PayRunClient.
    /// </summary>
    public static class PayRunClientAdapter
    {
        /// <summary>
        /// Shared by ToWire and FromWire, so this adapter never carries these three members across.
        /// </summary>
        private static readonly HashSet<string> Excluded = new HashSet<string>(StringComparer.Ordinal)
        {
            nameof(IPayRun.UID),
            nameof(IPayRun.Lines),
            nameof(IPayRun.Filter)
        };

        public static IPayRun ToWire(IPayRun payRun)
        {
            // ToWire rejects null with ArgumentNullException, whereas FromWire returns null for a
            // null wire object.
            if (payRun == null) throw new ArgumentNullException(nameof(payRun));

            return TypedWirePropertyCopier.CreateWire(payRun, Excluded);
        }

        public static IPayRun FromWire(IPayRun wire)
        {
            return wire != null ? TypedWirePropertyCopier.CreateLocal<IPayRun>(wire, Excluded) : null;
        }
    }
}
