/*
 * Turns a received superannuation fund list container into a new local one. Its fund array is a
 * copy with null entries removed, and a null array stays null. A null container throws
 * ArgumentNullException.
 */
namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Payroll.SuperannuationFund.Adapter
{
    using System;
    using System.Linq;
    using VALNEVIK.Brivodex.ApplicationServices.Container;
    using VALNEVIK.Brivodex.ApplicationServices.Container.API;

    public static class SuperannuationFundListContainerContractAdapter
    {
        public static ISuperannuationFundListContainer ApplyWire(ISuperannuationFundListContainer wire)
        {
            if (wire == null) throw new ArgumentNullException(nameof(wire));
            return new SuperannuationFundListContainer { SuperannuationFunds = wire.SuperannuationFunds?.Where(item => item != null).ToArray() };
        }
    }
}
