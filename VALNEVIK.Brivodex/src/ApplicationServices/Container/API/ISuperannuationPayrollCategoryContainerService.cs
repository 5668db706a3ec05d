/*
 * Joins the generic container services for superannuation payroll category containers and adds six
 * factory methods in two groups of three. One group makes a new container for each category kind:
 * expense, deduction after tax and deduction before tax. The other group loads an existing one by
 * id for the same three kinds. Every method takes the caller's object set versions and returns a
 * composite object wrapping the container.
 */
using System.Collections.Generic;
using VALNEVIK.Brivodex.API.Core;

namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISuperannuationPayrollCategoryContainerService : IObjectContainerBusinessService<ISuperannuationPayrollCategoryContainer>, IObjectContainerProcessService<ISuperannuationPayrollCategoryContainer>, IObjectContainerService<ISuperannuationPayrollCategoryContainer>
    {
        ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationExpenseServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions);
        ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationDeductionAfterTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions);
        ICompositeObject<ISuperannuationPayrollCategoryContainer> GetNewSuperannuationDeductionBeforeTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions);
        /// <summary>
        /// The by-id variants differ from the new-container ones only by the added int id.
        /// </summary>
        ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationExpenseServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions, int id);
        ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationDeductionAfterTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions, int id);
        ICompositeObject<ISuperannuationPayrollCategoryContainer> GetByIdSuperannuationDeductionBeforeTaxServiceContainerObject(IEnumerable<IObjectSetVersion> objectSetVersions, int id);
    }
}
