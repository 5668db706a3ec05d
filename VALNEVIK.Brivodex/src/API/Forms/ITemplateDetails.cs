/*
 * Template details contract, exposing only the template's read-only name.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public interface ITemplateDetails
    {
        string Name { get; }
    }
}
