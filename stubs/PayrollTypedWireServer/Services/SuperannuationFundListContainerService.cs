// Stand-in for the payroll service's list of superannuation funds.
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationFundListContainerService
        : ListContainerService<ISuperannuationFund, ISuperannuationFundSummary, ISuperannuationFundListContainer, SuperannuationFundListContainerCompositeDto>,
        ISuperannuationFundListContainerTypedWireService
    {
        public SuperannuationFundListContainerService(PayrollStore store)
            : base(store, nameof(ISuperannuationFundListContainer.SuperannuationFunds), nameof(ISuperannuationFund.Name))
        {
        }
    }
}
