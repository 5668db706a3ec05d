using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun
{
    /// <summary>
    /// Wire outcome carrier for the PayRun typed-wire contract.
    /// </summary>
    /// <remarks>
    /// Carries the <c>(bool, IValidationResult[], IPayRunContainer)</c> validation outcome.
    /// </remarks>
    [DataContract(
        Name = "ValidationOutcome",
        Namespace = "https://valnevik.com/services/pay-run/2026")]
    public class ValidationOutcomeDto
    {
        /// <summary>
        /// Same contract name as other outcome classes, kept distinct by the pay-run DataContract
        /// namespace.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// Interface-typed; resolved through the PayRun container known types.
        /// </summary>
        [DataMember(Order = 3)]
        public IPayRunContainer ProcessedContainer { get; set; }
    }
}
