/*
 * Base for company settings; declares no members of its own.
 */
namespace VALNEVIK.Brivodex.API.Entities
{
    public interface ICompanySettings
    {
    }
}
