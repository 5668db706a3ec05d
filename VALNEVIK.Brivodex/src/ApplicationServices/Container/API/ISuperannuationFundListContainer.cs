/*
 * Declares an object container holding a settable sequence of superannuation fund summary
 * entities.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISuperannuationFundListContainer : IObjectContainer
    {
        IEnumerable<ISuperannuationFundSummary> SuperannuationFunds { get; set; }
    }
}
