/*
 * Declares a memberless DataContract type for payroll category errors from the readiness check,
 * serialized under the name set in its attribute.
 */
using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.API.SingleTouchPayroll
{
    [DataContract(Name = "StpReadinessCheckPayrollCategoryErrorParams", Namespace = "https://valnevik.com/services/api/single-touch-payroll")]
    public class StpReadinessCheckPayrollCategoryErrorParams
    {
    }
}
