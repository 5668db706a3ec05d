/*
 * Severity of a validation result; Warning is the default, zero value.
 */
namespace VALNEVIK.Brivodex.API.Core.Validation
{
    public enum Severity
    {
        Warning,
        Error,
        Critical
    }
}
