using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The fonts of the Modern skin; the DejaVu Sans family stands in for the product's text and icon fonts.
    /// </summary>
    public class ModernSkinFont : ISkinFont
    {
        private const string Family = "DejaVu Sans";

        public Font Paragraph { get; } = new Font(Family, 9f);
        public Font H1 { get; } = new Font(Family, 16f, FontStyle.Bold);
        public Font H2 { get; } = new Font(Family, 14f, FontStyle.Bold);
        public Font H3 { get; } = new Font(Family, 12f, FontStyle.Bold);
        public Font H4 { get; } = new Font(Family, 10f, FontStyle.Bold);
        public Font Labels { get; } = new Font(Family, 9f, FontStyle.Bold);
        public Font Icons { get; } = new Font(Family, 12f);
        public Font CommandCentre { get; } = new Font(Family, 10f);
    }
}
