/*
 * Lists the panel styles: none or the standard panel.
 */
namespace VALNEVIK.Brivodex.UI.Framework.Enums
{
    public enum PanelClass
    {
        None,
        StandardPanel
    }
}
