// Part of the DevExpress forms engine stand-in: one of its templates and the folders it is listed under.
using VALNEVIK.Brivodex.API.Forms;

namespace VALNEVIK.Brivodex.Forms.DevExpressForms
{
    public class DevExpressTemplate : ITemplateDetails
    {
        public DevExpressTemplate(string name, string category, string subCategory)
        {
            Name = name;
            Category = category;
            SubCategory = subCategory;
        }

        public string Name { get; }

        public string Category { get; }

        public string SubCategory { get; }
    }
}
