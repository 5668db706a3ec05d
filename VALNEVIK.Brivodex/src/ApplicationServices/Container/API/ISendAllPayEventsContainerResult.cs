/*
 * Declares an empty interface. It adds no members of its own for implementers to supply.
 */
namespace VALNEVIK.Brivodex.ApplicationServices.Container.API
{
    public interface ISendAllPayEventsContainerResult
    {
    }
}
