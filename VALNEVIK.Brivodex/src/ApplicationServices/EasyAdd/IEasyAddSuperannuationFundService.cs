/*
 * Declares a service that makes a new superannuation fund from a name and inserts one, returning
 * the fund.
 */
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.EasyAdd
{
    public interface IEasyAddSuperannuationFundService : IService
    {
        ISuperannuationFund GetNewItem(string name);
        ISuperannuationFund Insert(ISuperannuationFund entity);
    }
}
