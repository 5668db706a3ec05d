// Stand-in for the report and form engine's workspace view model: one record bound to a template and layout.
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public class FormWorkspaceViewModel : IFormWorkspaceViewModel
    {
        public FormWorkspaceViewModel(FormTemplateDefinition formDefinition, FormDataParams formParams, object formModel, ICustomForm customForm)
        {
            FormDefinition = formDefinition;
            FormParams = formParams;
            FormModel = formModel;
            CustomForm = customForm;
        }

        public FormTemplateDefinition FormDefinition { get; }

        public FormDataParams FormParams { get; }

        public object FormModel { get; }

        public ICustomForm CustomForm { get; }

        public void Dispose()
        {
        }
    }
}
