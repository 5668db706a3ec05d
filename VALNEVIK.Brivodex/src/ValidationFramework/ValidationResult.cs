using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.ValidationFramework
{
    /// <summary>
    /// One broken business rule.
    /// </summary>
    public class ValidationResult
    {
        public ValidationCodes Code { get; set; }

        public Severity Severity { get; set; }
    }
}
