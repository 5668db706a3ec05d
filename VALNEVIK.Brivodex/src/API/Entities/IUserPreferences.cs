/*
 * User preferences contract that declares no members of its own.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public interface IUserPreferences
    {
    }
}
