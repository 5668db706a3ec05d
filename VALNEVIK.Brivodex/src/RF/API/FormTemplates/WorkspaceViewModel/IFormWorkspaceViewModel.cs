using System;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates.WorkspaceViewModel
{
    /// <summary>
    /// One record bound to a form template, ready to show or print.
    /// </summary>
    public interface IFormWorkspaceViewModel : IDisposable
    {
    }
}
