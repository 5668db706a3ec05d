/*
 * Declares an empty interface that serves as the reference data argument to pay run validation.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Payroll
{
    public interface IPayRunValidationReferenceData
    {
    }
}
