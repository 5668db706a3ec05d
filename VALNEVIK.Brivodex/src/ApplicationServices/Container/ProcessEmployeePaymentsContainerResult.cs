/*
 * Returns the pay run summaries and validation results produced when employee payments are
 * processed.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Projections;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class ProcessEmployeePaymentsContainerResult : IProcessEmployeePaymentsContainerResult
    {
        public IList<IPayRunSummaryProjection> PayRunSummary { get; set; }

        public IEnumerable<IValidationResult> ValidationResults { get; set; }

        /// <summary>
        /// Explicit implementation hands out the IList as the IEnumerable the interface asks for.
        /// Callers typed on the interface therefore see only a sequence.
        /// </summary>
        IEnumerable<IPayRunSummaryProjection> IProcessEmployeePaymentsContainerResult.PayRunSummary => PayRunSummary;
    }
}
