/*
 * Service for employment classifications that adds nothing beyond the inherited
 * IBusinessObjectService operations.
 */
using VALNEVIK.Brivodex.API.Entities.PayrollAU;
using VALNEVIK.Brivodex.API.Services.Core;

namespace VALNEVIK.Brivodex.API.Services.PayrollAU
{
    public interface IIntEmploymentClassificationService : IBusinessObjectService<IEmploymentClassification>
    {
    }
}
