using System.Linq;
using VALNEVIK.Brivodex.BusinessLayer.API.Repositories;
using VALNEVIK.Brivodex.BusinessLayer.Entities;
using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.Repositories
{
    /// <summary>
    /// The payment account details that forms show, one record per company file.
    /// </summary>
    public class FormPaymentSettingsRepository : Repository<ISAPIFormPaymentSettings, FormPaymentSettings>, IFormPaymentSettingsRepository
    {
        public ISAPIFormPaymentSettings GetFormPaymentSettings(IUnitOfWork unitOfWork)
        {
            return GetItems(unitOfWork).FirstOrDefault();
        }
    }
}
