namespace VALNEVIK.Brivodex.RF.API.Core.Views
{
    /// <summary>
    /// How a form view model lays out its record: for the screen or as printed pages.
    /// </summary>
    public enum ViewMode
    {
        Screen,
        PrintPage
    }
}
