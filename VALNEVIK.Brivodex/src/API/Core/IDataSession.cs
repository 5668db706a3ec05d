/*
 * An empty marker interface for a data session; it declares no members.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public interface IDataSession
    {
    }
}
