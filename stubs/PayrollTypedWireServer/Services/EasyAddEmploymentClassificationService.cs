// Stand-in for the payroll service's quick add of an employment classification.
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;

namespace PayrollTypedWireServer.Services
{
    public sealed class EasyAddEmploymentClassificationService : EntityService<IEmploymentClassification>, IEasyAddEmploymentClassificationTypedWireService
    {
        public EasyAddEmploymentClassificationService(PayrollStore store)
            : base(store, nameof(IEmploymentClassification.Description))
        {
        }
    }
}
