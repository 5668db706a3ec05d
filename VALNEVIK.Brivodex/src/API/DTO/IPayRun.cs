/*
 * A pay run, known here only by its settable integer id.
 */
namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRun
    {
        int Id { get; set; }
    }
}
