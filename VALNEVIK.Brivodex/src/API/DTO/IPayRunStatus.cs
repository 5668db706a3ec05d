/*
 * Exposes which pay run is active, as a settable integer id.
 */
namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRunStatus
    {
        int ActivePayRunId { get; set; }
    }
}
