/*
 * Immutable template identity set once at construction: a category, a sub-category and a name.
 * None of them is checked for null.
 */
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.API.BrivodexServices
{
    public class ArlTemplateDetails : IArlTemplateDetails
    {
        public ArlTemplateDetails(string category, string subCategory, string name)
        {
            Category = category;
            SubCategory = subCategory;
            Name = name;
        }

        public string Category { get; }

        public string SubCategory { get; }

        public string Name { get; }
    }
}
