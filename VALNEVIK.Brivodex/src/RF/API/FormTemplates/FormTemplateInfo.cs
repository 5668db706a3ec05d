namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    /// <summary>
    /// A category and sub category of form templates, with the folder names that callers use for them.
    /// </summary>
    public class FormTemplateInfo
    {
        public FormTemplateInfo(FormCategories category, FormSubCategories subCategory, string formCategoryDirectoryName, string formSubCategoryDirectoryName)
        {
            Category = category;
            SubCategory = subCategory;
            FormCategoryDirectoryName = formCategoryDirectoryName;
            FormSubCategoryDirectoryName = formSubCategoryDirectoryName;
        }

        public FormCategories Category { get; }

        public FormSubCategories SubCategory { get; }

        public string FormCategoryDirectoryName { get; }

        public string FormSubCategoryDirectoryName { get; }

        /// <summary>
        /// None of the templates in the table is an MPS form.
        /// </summary>
        public bool IsMPSForm { get; }
    }
}
