using System;
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund
{
    /// <summary>
    /// Client-side adapter for representative TypedWire object graphs. It creates dynamic
    /// wire-safe copies and keeps SOAP/entity instances local to the consuming process.
    /// </summary>
    public static class SuperannuationFundClientAdapter
    {
        /// <summary>
        /// Names left out of the fund copy; comparison is ordinal, so only the exact casing "UID"
        /// is skipped.
        /// </summary>
        private static readonly HashSet<string> Excluded = new HashSet<string>(StringComparer.Ordinal)
        {
            "UID"
        };

        public static ISuperannuationFund ToWire(ISuperannuationFund fund)
        {
            if (fund is null)
                throw new ArgumentNullException(nameof(fund));

            return TypedWirePropertyCopier.CreateWire<ISuperannuationFund>(fund, Excluded);
        }

        /// <summary>
        /// Incoming funds are copied in full, including UID, so the caller gets a dynamic
        /// copy rather than the proxy instance; null passes through as null.
        /// </summary>
        public static ISuperannuationFund? FromWire(ISuperannuationFund? wire)
            => wire is null ? null : TypedWirePropertyCopier.CreateWire<ISuperannuationFund>(wire);

        /// <summary>
        /// Products, addresses and summaries are copied in full with no exclusions, unlike funds.
        /// </summary>
        public static ISuperannuationProduct ToWire(ISuperannuationProduct product)
        {
            if (product is null)
                throw new ArgumentNullException(nameof(product));

            return TypedWirePropertyCopier.CreateWire<ISuperannuationProduct>(product);
        }

        public static IElectronicServiceAddress ToWire(IElectronicServiceAddress address)
        {
            if (address is null)
                throw new ArgumentNullException(nameof(address));

            return TypedWirePropertyCopier.CreateWire<IElectronicServiceAddress>(address);
        }

        public static ISuperannuationFundSummary ToWire(ISuperannuationFundSummary summary)
        {
            if (summary is null)
                throw new ArgumentNullException(nameof(summary));

            return TypedWirePropertyCopier.CreateWire<ISuperannuationFundSummary>(summary);
        }
    }
}
