/*
 * Validation result for pay data, split into a group of business errors, a group of pay run errors
 * and a sequence of groups for employee errors.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface ISingleTouchPayrollDataValidationResult : IBusinessObject
    {
        IPayrunValidationErrorGroup BusinessErrors { get; set; }
        IPayrunValidationErrorGroup PayrunErrors { get; set; }
        IEnumerable<IPayrunValidationErrorGroup> EmployeeErrors { get; set; }
    }
}
