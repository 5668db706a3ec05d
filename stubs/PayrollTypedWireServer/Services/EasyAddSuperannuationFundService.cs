// Stand-in for the payroll service's quick add of a superannuation fund.
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;

namespace PayrollTypedWireServer.Services
{
    public sealed class EasyAddSuperannuationFundService : IEasyAddSuperannuationFundTypedWireService
    {
        private readonly SuperannuationFundService _funds;

        public EasyAddSuperannuationFundService(PayrollStore store)
        {
            _funds = new SuperannuationFundService(store);
        }

        public ISuperannuationFund GetNewItem(string name)
        {
            ISuperannuationFund fund = _funds.GetNewItem();
            fund.Name = name;
            return fund;
        }

        /// <summary>
        /// Inserts as a new fund; the rules' fault when they stop it.
        /// </summary>
        public ISuperannuationFund Insert(ISuperannuationFund entity)
        {
            Wire.Set(entity, nameof(entity.Id), 0);
            return _funds.InsertItem(entity);
        }
    }
}
