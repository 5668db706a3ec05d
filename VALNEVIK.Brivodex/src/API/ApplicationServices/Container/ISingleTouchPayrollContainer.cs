/*
 * Container state for single touch payroll: a phase-2 transition flag and the readiness-check
 * filter.
 */
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.API.ApplicationServices.Container
{
    public interface ISingleTouchPayrollContainer : IObjectContainer
    {
        bool IsTransitioningToPhase2 { get; set; }
        ISingleTouchPayrollReadinessCheckFilter SingleTouchPayrollReadinessCheckFilter { get; set; }
    }
}
