/*
 * Container service for the payroll setup container that also deletes an employee card by id and
 * returns a bool.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface IESAPayrollContainerService : IObjectContainerBusinessService<IESAPayrollContainer>, IObjectContainerProcessService<IESAPayrollContainer>, IObjectContainerService<IESAPayrollContainer>
    {
        bool DeleteEmployeeCard(int cardId);
    }
}
