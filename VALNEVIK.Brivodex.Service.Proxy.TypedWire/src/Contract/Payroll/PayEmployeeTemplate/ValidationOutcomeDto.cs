using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayEmployeeTemplate
{
    /// <summary>
    /// Wire outcome carrier for Pay Employee Template validation.
    /// </summary>
    /// <remarks>
    /// Flattens the <c>(bool, IValidationResult[], IPayEmployeeTemplateContainer)</c> outcome
    /// onto closed DataMember slots.
    /// </remarks>
    [DataContract(
        Name = "ValidationOutcome",
        Namespace = "https://valnevik.com/services/pay-employee-template/2026")]
    public class ValidationOutcomeDto
    {
        /// <summary>
        /// Order values define wire element sequence; keep them stable.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        /// <summary>
        /// Can be null or empty independent of Success.
        /// </summary>
        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// Interface-typed member; its concrete wrapper must be in the template known type closure.
        /// </summary>
        [DataMember(Order = 3)]
        public IPayEmployeeTemplateContainer ProcessedContainer { get; set; }
    }
}
