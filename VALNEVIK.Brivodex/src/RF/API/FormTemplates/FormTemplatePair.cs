/*
 * A settable category and sub category, the pair that selects form templates.
 */
namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    public class FormTemplatePair
    {
        public FormCategories Category { get; set; }

        public FormSubCategories SubCategory { get; set; }
    }
}
