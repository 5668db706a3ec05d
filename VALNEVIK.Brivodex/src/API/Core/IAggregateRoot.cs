/*
 * Marker for business objects that are aggregate roots; adds no members.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public interface IAggregateRoot : IBusinessObject
    {
    }
}
