/*
 * Font classes a label can carry, for the skin to pick its font.
 */
namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public enum FontClass
    {
        Default,
        Paragraph,
        Labels,
        H1,
        H2,
        H3,
        H4
    }
}
