using System;
using VALNEVIK.Brivodex.RF.API.Core.Views;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel
{
    /// <summary>
    /// One record bound to a form template, ready to show or print.
    /// </summary>
    public interface IFormWorkspaceViewModel : IDisposable
    {
        void SetViewMode(ViewMode viewMode);
    }
}
