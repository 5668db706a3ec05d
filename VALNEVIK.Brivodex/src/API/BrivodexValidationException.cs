using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Brivodex.ValidationFramework;

namespace VALNEVIK.Brivodex.API
{
    /// <summary>
    /// An item that breaks business rules; the message names the codes of the results.
    /// </summary>
    public class BrivodexValidationException : Exception
    {
        public BrivodexValidationException(ValidationResult validationResult)
            : this(new[] { validationResult })
        {
        }

        public BrivodexValidationException(IEnumerable<ValidationResult> validationResults)
            : base("Validation failed: " + string.Join(", ", validationResults.Select(r => r.Code)))
        {
            ValidationResults = validationResults.ToList();
        }

        public IList<ValidationResult> ValidationResults { get; }
    }
}
