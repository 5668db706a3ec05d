using VALNEVIK.Brivodex.BusinessLayer.Framework.Core;
using VALNEVIK.Brivodex.Services.API.Entities;

namespace VALNEVIK.Brivodex.BusinessLayer.API.Repositories
{
    public interface IFormPaymentSettingsRepository : IRepository<ISAPIFormPaymentSettings>
    {
        /// <summary>
        /// A company file holds one record of payment settings; null before it is saved.
        /// </summary>
        ISAPIFormPaymentSettings GetFormPaymentSettings(IUnitOfWork unitOfWork);
    }
}
