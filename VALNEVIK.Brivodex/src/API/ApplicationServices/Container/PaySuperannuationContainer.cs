/*
 * Mutable implementation of IPaySuperannuationContainer. Unlike the interface, the summary list
 * has a public setter. No property is initialised, so each one starts null.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.MSuper;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public class PaySuperannuationContainer : IPaySuperannuationContainer
    {
        public IList<IPaySuperSummaryProjection> PaySuperannuationSummaryList { get; set; }

        public IPaySuperannuationEvent PaySuperannuationEvent { get; set; }

        public ISuperBatchPayment BatchPayment { get; set; }
    }
}
