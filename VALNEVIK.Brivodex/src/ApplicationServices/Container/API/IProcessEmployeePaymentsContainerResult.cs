/*
 * Result of processing employee payments, holding pay run summary projections and validation
 * results as get-only sequences.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Projections;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IProcessEmployeePaymentsContainerResult
    {
        IEnumerable<IPayRunSummaryProjection> PayRunSummary { get; }
        IEnumerable<IValidationResult> ValidationResults { get; }
    }
}
