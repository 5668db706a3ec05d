// Stand-in for the report and form engine's print view of a workspace view model. An extension rather than an
// interface member: Mono has no WPF, and a virtual method with a WPF type in its signature stops the whole view
// model class from loading there, while a static one is only resolved when it is called.
using System.Windows.Documents;
using VALNEVIK.Brivodex.RF.Forms.Forms;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel
{
    public static class FormWorkspaceViewModelExtensions
    {
        /// <summary>
        /// The record laid out as printed pages, once per copy.
        /// </summary>
        public static FixedDocument GetPrintViewDocument(this IFormWorkspaceViewModel viewModel, int copies)
        {
            return ((FormWorkspaceViewModel)viewModel).GetPrintViewDocument(copies);
        }
    }
}
