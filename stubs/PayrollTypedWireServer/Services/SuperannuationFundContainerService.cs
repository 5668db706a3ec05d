// Stand-in for the payroll service's superannuation fund container (the fund's editor, with the
// fund's products and the company's electronic service addresses).
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.ARLive.Dynamic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.SuperannuationFund;

namespace PayrollTypedWireServer.Services
{
    public sealed class SuperannuationFundContainerService : ISuperannuationFundContainerTypedWireService
    {
        private readonly PayrollStore _store;
        private readonly SuperannuationFundService _funds;

        public SuperannuationFundContainerService(PayrollStore store)
        {
            _store = store;
            _funds = new SuperannuationFundService(store);
        }

        /// <summary>
        /// Null when no such fund is kept.
        /// </summary>
        public SuperannuationFundContainerCompositeDto GetCompositeObjectById(IObjectSetVersion[] objectSetVersions, int id, bool loadSuperProducts)
        {
            ISuperannuationFund fund = _funds.GetItemById(id);
            return fund == null ? null : new SuperannuationFundContainerCompositeDto { ObjectContainer = Container(fund, loadSuperProducts) };
        }

        public SuperannuationFundContainerCompositeDto GetCompositeObjectNewContainer(IObjectSetVersion[] objectSetVersions, bool loadSuperProducts)
        {
            return new SuperannuationFundContainerCompositeDto { ObjectContainer = Container(_funds.GetNewItem(), loadSuperProducts) };
        }

        /// <summary>
        /// Saves the fund, then its products and the addresses sent (new ones, record id 0, are
        /// inserted).
        /// </summary>
        public ValidationOutcomeDto ProcessContainerWithValidation(ISuperannuationFundContainer container)
        {
            IValidationResult[] results;
            ISuperannuationFund saved = _funds.Save(container.SuperannuationFund, out results);
            if (saved == null)
            {
                return new ValidationOutcomeDto { ValidationResults = results };
            }

            foreach (ISuperannuationProduct product in container.SuperannuationProducts ?? Enumerable.Empty<ISuperannuationProduct>())
            {
                product.SuperannuationFundId = saved.Id;
                Keep(product);
            }

            foreach (IElectronicServiceAddress address in container.ElectronicServiceAddresses ?? Enumerable.Empty<IElectronicServiceAddress>())
            {
                Keep(address);
            }

            return new ValidationOutcomeDto { Success = true, ValidationResults = results, ProcessedContainer = Container(saved, container.SuperannuationProducts != null) };
        }

        /// <summary>
        /// Null when the fund's rules stop the save.
        /// </summary>
        public ISuperannuationFundContainer ProcessContainer(ISuperannuationFundContainer container)
        {
            return ProcessContainerWithValidation(container).ProcessedContainer;
        }

        private void Keep<T>(T item) where T : class, IBusinessObject
        {
            if (item.Id == 0)
            {
                _store.Insert(item);
            }
            else
            {
                _store.Update(item);
            }
        }

        /// <summary>
        /// The fund with the company's addresses and, when asked for, the fund's products.
        /// </summary>
        private ISuperannuationFundContainer Container(ISuperannuationFund fund, bool loadSuperProducts)
        {
            ISuperannuationFundContainer container = ARLiveDynamicType<ISuperannuationFundContainer>.NewOrderedInstance();
            container.SuperannuationFund = fund;
            container.SuperannuationProducts = loadSuperProducts
                ? _store.All<ISuperannuationProduct>().Where(p => p.SuperannuationFundId == fund.Id && fund.Id != 0).ToArray()
                : null;
            container.ElectronicServiceAddresses = _store.All<IElectronicServiceAddress>().ToArray();
            return container;
        }
    }
}
