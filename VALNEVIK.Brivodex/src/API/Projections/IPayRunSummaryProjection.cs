/*
 * Pay run summary projection contract with no members.
 */
namespace VALNEVIK.Brivodex.API.Projections
{
    public interface IPayRunSummaryProjection
    {
    }
}
