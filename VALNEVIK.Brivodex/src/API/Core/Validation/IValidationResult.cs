/*
 * One rule result: its severity, code, property, loosely typed parameters and the business object
 * it concerns.
 */
namespace VALNEVIK.Brivodex.API.Core.Validation
{
    public interface IValidationResult
    {
        Severity Severity { get; set; }
        string PropertyName { get; set; }
        string Code { get; set; }
        object Parameters { get; set; }
        object BusinessObject { get; set; }
    }
}
