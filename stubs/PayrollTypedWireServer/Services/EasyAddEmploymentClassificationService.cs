// Stand-in for the payroll service's quick add of an employment classification.
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.EmploymentClassification;

namespace PayrollTypedWireServer.Services
{
    public sealed class EasyAddEmploymentClassificationService : IEasyAddEmploymentClassificationTypedWireService
    {
        private readonly EmploymentClassificationService _classifications;

        public EasyAddEmploymentClassificationService(PayrollStore store)
        {
            _classifications = new EmploymentClassificationService(store);
        }

        public IEmploymentClassification GetNewItem(string name)
        {
            IEmploymentClassification item = _classifications.GetNewItem();
            item.Description = name;
            return item;
        }

        /// <summary>
        /// Inserts as a new classification; the rules' fault when they stop it.
        /// </summary>
        public IEmploymentClassification Insert(IEmploymentClassification entity)
        {
            Wire.Set(entity, nameof(entity.Id), 0);
            return _classifications.InsertItem(entity);
        }
    }
}
