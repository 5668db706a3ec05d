// Stand-in for the payroll service's list of employment classifications.
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;

namespace PayrollTypedWireServer.Services
{
    public sealed class EmploymentClassificationListContainerService
        : ListContainerService<IEmploymentClassification, IEmploymentClassificationSummary, IEmploymentClassificationListContainer, EmploymentClassificationListContainerCompositeDto>,
        IEmploymentClassificationListContainerTypedWireService
    {
        public EmploymentClassificationListContainerService(PayrollStore store)
            : base(store, nameof(IEmploymentClassificationListContainer.EmploymentClassifications), nameof(IEmploymentClassification.Description))
        {
        }

        public EmploymentClassificationListContainerCompositeDto GetCompositeObject()
        {
            return GetCompositeObject(null);
        }
    }
}
