// Stand-in for the payroll service's pay run entity operations.
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.PayRun;

namespace PayrollTypedWireServer.Services
{
    public sealed class PayRunService : IPayRunTypedWireService
    {
        private readonly PayrollStore _store;

        public PayRunService(PayrollStore store)
        {
            _store = store;
        }

        public IPayRun GetItemById(int id)
        {
            return _store.Get<IPayRun>(id);
        }

        /// <summary>
        /// A pay run in progress that is deleted is no longer in progress.
        /// </summary>
        public void DeleteItem(int itemToDelete)
        {
            if (!_store.Delete<IPayRun>(itemToDelete))
            {
                throw new KeyNotFoundException("Pay run " + itemToDelete + " does not exist.");
            }

            if (_store.ActivePayRun?.PayRun.Id == itemToDelete)
            {
                _store.ActivePayRun = null;
            }
        }
    }
}
