/*
 * Declares a memberless DataContract type for employer errors from the readiness check, serialized
 * under the name set in its attribute.
 */
using System.Runtime.Serialization;

namespace VALNEVIK.Brivodex.API.SingleTouchPayroll
{
    [DataContract(Name = "StpReadinessCheckEmployerErrorParams", Namespace = "https://valnevik.com/services/api/single-touch-payroll")]
    public class StpReadinessCheckEmployerErrorParams
    {
    }
}
