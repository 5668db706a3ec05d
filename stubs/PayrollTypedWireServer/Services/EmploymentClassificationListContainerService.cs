// Stand-in for the payroll service's list of employment classifications.
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Presentation.API.PresentationEntities;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;

namespace PayrollTypedWireServer.Services
{
    public sealed class EmploymentClassificationListContainerService : IEmploymentClassificationListContainerTypedWireService
    {
        private readonly PayrollStore _store;

        public EmploymentClassificationListContainerService(PayrollStore store)
        {
            _store = store;
        }

        public EmploymentClassificationListContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions)
        {
            return GetCompositeObject();
        }

        /// <summary>
        /// One summary (Id, Description) per classification, in record id order.
        /// </summary>
        public EmploymentClassificationListContainerCompositeDto GetCompositeObject()
        {
            IEmploymentClassificationListContainer container = ARLiveDynamicType<IEmploymentClassificationListContainer>.NewOrderedInstance();
            container.EmploymentClassifications = _store.All<IEmploymentClassification>().Select(classification =>
            {
                IEmploymentClassificationSummary summary = ARLiveDynamicType<IEmploymentClassificationSummary>.NewOrderedInstance();
                Wire.Set(summary, nameof(summary.Id), classification.Id);
                Wire.Set(summary, nameof(summary.Description), classification.Description);
                return summary;
            }).ToArray();
            return new EmploymentClassificationListContainerCompositeDto { ObjectContainer = container };
        }
    }
}
