/*
 * Tag kinds a StaToolStripItem can be marked with; None is the default.
 */
namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    public enum TagType
    {
        None,
        New
    }
}
