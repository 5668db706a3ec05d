/*
 * Holds a phase 2 transition flag and the readiness check filter for single touch payroll.
 */
using VALNEVIK.Brivodex.API.ApplicationServices.Container;

namespace VALNEVIK.Brivodex.ApplicationServices.Container
{
    public class SingleTouchPayrollContainer : ISingleTouchPayrollContainer
    {
        public bool IsTransitioningToPhase2 { get; set; }

        public ISingleTouchPayrollReadinessCheckFilter SingleTouchPayrollReadinessCheckFilter { get; set; }
    }
}
