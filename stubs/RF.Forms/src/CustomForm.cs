// Stand-in for the report and form engine's custom form: the layout of one template.
using VALNEVIK.Brivodex.RF.API.FormTemplates;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public class CustomForm : ICustomForm
    {
        public CustomForm(FormTemplateDefinition formDefinition)
        {
            FormDefinition = formDefinition;
        }

        public FormTemplateDefinition FormDefinition { get; }
    }
}
