/*
 * Service for superannuation funds that adds only a factory method returning a new
 * ISuperannuationFund.
 */
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface ISuperannuationFundService : IBusinessObjectService<ISuperannuationFund>
    {
        ISuperannuationFund GetNewSuperannuationFund();
    }
}
