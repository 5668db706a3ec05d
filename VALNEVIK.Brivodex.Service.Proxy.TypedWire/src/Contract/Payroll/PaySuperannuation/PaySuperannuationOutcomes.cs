using System.Runtime.Serialization;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PaySuperannuation
{
    /// <summary>
    /// Wire outcome carrier for a Pay Superannuation validation: status, validation results,
    /// the updated id and the processed container.
    /// </summary>
    [DataContract(
        Name = "ValidationOutcome",
        Namespace = "https://valnevik.com/services/pay-superannuation/2026")]
    public class ValidationOutcomeDto
    {
        /// <summary>
        /// Order values fix element sequence on the wire; renumbering breaks peers built against
        /// the current contract.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        /// <summary>
        /// May be null or empty; nothing here enforces a count matching Success.
        /// </summary>
        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// Null when no id was updated.
        /// </summary>
        [DataMember(Order = 3)]
        public int? UpdatedId { get; set; }

        /// <summary>
        /// Declared as an interface, so the actual wrapper type must appear in the known type
        /// closure or deserialization fails.
        /// </summary>
        [DataMember(Order = 4)]
        public IPaySuperannuationContainer ProcessedContainer { get; set; }
    }

    /// <summary>
    /// Wire outcome carrier for a Pay Superannuation reset: status, validation results
    /// and the reset composite.
    /// </summary>
    [DataContract(
        Name = "ResetOutcome",
        Namespace = "https://valnevik.com/services/pay-superannuation/2026")]
    public class ResetOutcomeDto
    {
        /// <summary>
        /// Same ordering rule as the validation outcome: keep Order values stable.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Success { get; set; }

        [DataMember(Order = 2)]
        public IValidationResult[] ValidationResults { get; set; }

        /// <summary>
        /// Reset returns the full envelope rather than the bare container, unlike the validation
        /// outcome.
        /// </summary>
        [DataMember(Order = 3)]
        public PaySuperannuationContainerCompositeDto Composite { get; set; }
    }
}
