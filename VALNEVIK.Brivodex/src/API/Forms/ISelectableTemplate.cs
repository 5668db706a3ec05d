/*
 * A template offered for choice, identified by its name alone.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public interface ISelectableTemplate
    {
        string Name { get; }
    }
}
