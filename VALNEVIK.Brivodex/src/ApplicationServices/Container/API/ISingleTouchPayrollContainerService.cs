/*
 * Joins the three generic container service interfaces for single touch payroll containers and
 * adds two members. One returns validation results for a given container; the other takes a single
 * bool and returns nothing.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.ApplicationServices.Container;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISingleTouchPayrollContainerService : IObjectContainerBusinessService<ISingleTouchPayrollContainer>, IObjectContainerProcessService<ISingleTouchPayrollContainer>, IObjectContainerService<ISingleTouchPayrollContainer>
    {
        IEnumerable<IValidationResult> GetValidationResults(ISingleTouchPayrollContainer container);
        void UpdateIsStpRegisteredCompanyPropertyService(bool isStpRegistered);
    }
}
