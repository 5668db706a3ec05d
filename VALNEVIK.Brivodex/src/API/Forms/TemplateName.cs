/*
 * Wraps a template name in an immutable object set at construction.
 */
namespace VALNEVIK.Brivodex.API.Forms
{
    public class TemplateName
    {
        public TemplateName(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
