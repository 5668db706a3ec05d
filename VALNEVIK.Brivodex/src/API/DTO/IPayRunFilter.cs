/*
 * An empty marker interface for a pay run filter; it declares no members.
 */
namespace VALNEVIK.Brivodex.API.DTO
{
    public interface IPayRunFilter
    {
    }
}
