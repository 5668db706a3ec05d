/*
 * Declares a memberless DataContract type for employee errors from the readiness check, serialized
 * under the name set in its attribute.
 */
using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.API.SingleTouchPayroll
{
    [DataContract(Name = "StpReadinessCheckEmployeeErrorParams", Namespace = "https://valnevik.com/services/api/single-touch-payroll")]
    public class StpReadinessCheckEmployeeErrorParams
    {
    }
}
