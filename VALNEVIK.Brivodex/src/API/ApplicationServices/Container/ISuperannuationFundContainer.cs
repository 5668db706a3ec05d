/*
 * Container for one superannuation fund, its products and its electronic service addresses. All
 * three are settable, so a caller can replace any part.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;

namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public interface ISuperannuationFundContainer : IObjectContainer
    {
        ISuperannuationFund SuperannuationFund { get; set; }
        IEnumerable<ISuperannuationProduct> SuperannuationProducts { get; set; }
        IEnumerable<IElectronicServiceAddress> ElectronicServiceAddresses { get; set; }
    }
}
