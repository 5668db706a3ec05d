/*
 * A custom list contract with no members to implement.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public interface ICustomList
    {
    }
}
