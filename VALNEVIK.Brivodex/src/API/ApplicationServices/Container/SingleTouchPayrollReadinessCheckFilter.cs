/*
 * Plain implementation of the readiness-check filter; both lists stay null until a caller assigns
 * them.
 */
using System.Collections.Generic;

namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public class SingleTouchPayrollReadinessCheckFilter : ISingleTouchPayrollReadinessCheckFilter
    {
        public IList<int> EmployeeIds { get; set; }

        public IList<int> PayrollCategoryIds { get; set; }
    }
}
