// Stand-in for the payroll service's quick add of a superannuation fund.
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;

namespace PayrollTypedWireServer.Services
{
    public sealed class EasyAddSuperannuationFundService : EntityService<ISuperannuationFund>, IEasyAddSuperannuationFundTypedWireService
    {
        public EasyAddSuperannuationFundService(PayrollStore store)
            : base(store)
        {
        }
    }
}
