/*
 * Two integer id lists, of employees and of payroll categories, that form the readiness-check
 * filter.
 */
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public interface ISingleTouchPayrollReadinessCheckFilter
    {
        IList<int> EmployeeIds { get; set; }
        IList<int> PayrollCategoryIds { get; set; }
    }
}
