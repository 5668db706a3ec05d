/*
 * Extends ISuperannuationFundService with no added members, as a separate interface type.
 */
namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntSuperannuationFundService : ISuperannuationFundService
    {
    }
}
