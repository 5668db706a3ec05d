/*
 * A superannuation payment aggregate whose lines sit in a get-only list.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IPaySuperannuationEvent : IAggregateRoot
    {
        IList<IPaySuperannuationEventLine> Lines { get; }
    }
}
