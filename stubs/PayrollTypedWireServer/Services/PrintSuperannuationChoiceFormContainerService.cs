// Stand-in for the payroll service's superannuation choice form container: the company's custom
// lists, which the form prints.
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.ApplicationServices.Container.API;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PrintSuperannuationChoice;

namespace PayrollTypedWireServer.Services
{
    public sealed class PrintSuperannuationChoiceFormContainerService : IPrintSuperannuationChoiceFormContainerTypedWireService
    {
        private readonly PayrollStore _store;

        public PrintSuperannuationChoiceFormContainerService(PayrollStore store)
        {
            _store = store;
        }

        public PrintSuperannuationChoiceFormContainerCompositeDto GetCompositeObject(IObjectSetVersion[] objectSetVersions)
        {
            IPrintSuperannuationChoiceFormContainer container = ARLiveDynamicType<IPrintSuperannuationChoiceFormContainer>.NewOrderedInstance();
            Wire.Set(container, nameof(container.CustomList), _store.CustomLists.ToArray());
            return new PrintSuperannuationChoiceFormContainerCompositeDto { ObjectContainer = container };
        }
    }
}
