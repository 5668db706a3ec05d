/*
 * Declares a service that makes a new employment classification from a name and inserts one,
 * returning the entity each time.
 */
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.EasyAdd
{
    public interface IEasyAddEmploymentClassificationService : IService
    {
        IEmploymentClassification GetNewItem(string name);
        IEmploymentClassification Insert(IEmploymentClassification entity);
    }
}
