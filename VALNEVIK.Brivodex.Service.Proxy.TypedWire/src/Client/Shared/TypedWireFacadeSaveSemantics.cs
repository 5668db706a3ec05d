using System.Linq;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Client.Shared
{
    /// <summary>
    /// Use <see cref="ShouldBlockSave"/> to gate saving a company file so the save does not run
    /// after critical or error validation results.
    /// </summary>
    public static class TypedWireFacadeSaveSemantics
    {
        /// <summary>
        /// A null sequence and null entries never block a save. Only Critical or Error severities
        /// do, so warnings let the save go ahead.
        /// </summary>
        public static bool ShouldBlockSave(System.Collections.Generic.IEnumerable<IValidationResult> validationResults)
        {
            if (validationResults == null)
            {
                return false;
            }

            return validationResults.Any(result =>
                result != null &&
                (result.Severity == Severity.Critical || result.Severity == Severity.Error));
        }
    }
}
