/*
 * Holds one superannuation fund with its products and electronic service addresses, all settable.
 * This is the container type handled by the superannuation fund container service.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class SuperannuationFundContainer : ISuperannuationFundContainer
    {
        public ISuperannuationFund SuperannuationFund { get; set; }

        public IEnumerable<ISuperannuationProduct> SuperannuationProducts { get; set; }

        public IEnumerable<IElectronicServiceAddress> ElectronicServiceAddresses { get; set; }
    }
}
