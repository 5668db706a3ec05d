namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    /// <summary>
    /// One form template: its type, name and category, as the template table gives them.
    /// </summary>
    public class FormTemplateDefinition
    {
        public FormTemplateDefinition(FormTemplateType templateType)
        {
            TemplateType = templateType;
            FormTemplateName = FormTypesUtil.GetFormTemplateName(templateType);
            TemplateInfo = FormTypesUtil.GetFormTemplateInfo(templateType);
        }

        public FormTemplateType TemplateType { get; }

        public string FormTemplateName { get; }

        /// <summary>
        /// Null for a template that belongs to no category.
        /// </summary>
        public FormTemplateInfo TemplateInfo { get; }
    }
}
