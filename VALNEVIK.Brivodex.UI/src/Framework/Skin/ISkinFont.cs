using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The fonts of a skin; Icons is the icon font.
    /// </summary>
    public interface ISkinFont
    {
        Font Paragraph { get; }
        Font H1 { get; }
        Font H2 { get; }
        Font H3 { get; }
        Font H4 { get; }
        Font Labels { get; }
        Font Icons { get; }
        Font CommandCentre { get; }
    }
}
