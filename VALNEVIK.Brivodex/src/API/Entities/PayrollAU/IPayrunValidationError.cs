/*
 * A single pay run validation error; declares no members here.
 */
namespace VALNEVIK.Brivodex.API.Entities.PayrollAU
{
    public interface IPayrunValidationError
    {
    }
}
