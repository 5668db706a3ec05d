// Stand-in for the payroll service's list of superannuation funds.
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationFundListContainerService : ISuperannuationFundListContainerTypedWireService
    {
        private readonly PayrollStore _store;

        public SuperannuationFundListContainerService(PayrollStore store)
        {
            _store = store;
        }

        /// <summary>
        /// One summary (Id, Name) per fund, in record id order.
        /// </summary>
        public SuperannuationFundListContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions)
        {
            ISuperannuationFundListContainer container = ARLiveDynamicType<ISuperannuationFundListContainer>.NewOrderedInstance();
            container.SuperannuationFunds = _store.All<ISuperannuationFund>().Select(fund =>
            {
                ISuperannuationFundSummary summary = ARLiveDynamicType<ISuperannuationFundSummary>.NewOrderedInstance();
                Wire.Set(summary, nameof(summary.Id), fund.Id);
                Wire.Set(summary, nameof(summary.Name), fund.Name);
                return summary;
            }).ToArray();
            return new SuperannuationFundListContainerCompositeDto { ObjectContainer = container };
        }
    }
}
