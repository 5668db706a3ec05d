/*
 * Holds pay-superannuation summaries, an event and a batch payment as one container. Through this
 * interface the summary list itself cannot be replaced, only read.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public interface IPaySuperannuationContainer : IObjectContainer
    {
        IList<IPaySuperSummaryProjection> PaySuperannuationSummaryList { get; }
        IPaySuperannuationEvent PaySuperannuationEvent { get; set; }
        ISuperBatchPayment BatchPayment { get; set; }
    }
}
