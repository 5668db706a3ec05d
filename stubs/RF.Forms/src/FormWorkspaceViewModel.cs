// Stand-in for the report and form engine's workspace view model: one record bound to a template.
using System.Windows.Documents;
using VALNEVIK.Brivodex.RF.API.Core.ViewModels;
using VALNEVIK.Brivodex.RF.API.Core.Views;
using VALNEVIK.Brivodex.RF.API.FormTemplates;
using VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Brivodex.RF.Core.Presentation.Documents;

namespace VALNEVIK.Brivodex.RF.Forms.Forms
{
    public class FormWorkspaceViewModel : IFormWorkspaceViewModel
    {
        private readonly FormTemplateDefinition _formDefinition;
        private readonly FormDataParams _formParams;
        private ViewMode _viewMode;

        public FormWorkspaceViewModel(FormTemplateDefinition formDefinition, FormDataParams formParams)
        {
            _formDefinition = formDefinition;
            _formParams = formParams;
        }

        public void SetViewMode(ViewMode viewMode)
        {
            _viewMode = viewMode;
        }

        /// <summary>
        /// One page per copy, each a print page naming the template and the record; null unless the view is in
        /// print page mode.
        /// </summary>
        public FixedDocument GetPrintViewDocument(int copies)
        {
            if (_viewMode != ViewMode.PrintPage)
            {
                return null;
            }
            var document = new FixedDocument();
            for (int copy = 0; copy < copies; copy++)
            {
                var page = new FixedPage();
                page.Children.Add(new RFPrintPage(_formDefinition.FormTemplateName + " - record " + _formParams.RecordId));
                var content = new PageContent();
                ((System.Windows.Markup.IAddChild)content).AddChild(page);
                document.Pages.Add(content);
            }
            return document;
        }

        public void Dispose()
        {
        }
    }
}
