/*
 * A business object grouping pay run validation errors in a settable sequence.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IPayrunValidationErrorGroup : IBusinessObject
    {
        IEnumerable<IPayrunValidationError> Errors { get; set; }
    }
}
