/*
 * Styles the arrow shape control in one Once block: line width, four arrowhead images, brand shape
 * and line colours, neutral gradient colours and per-direction position offsets. The left, up and
 * right arrowheads come from CreateImage, which draws a glyph with a 20-pixel bold face of the
 * icon font into a 25 by 25 image. The down arrowhead calls FontIcons directly with the skin's
 * icon font and a different margin.
 */
using System.Drawing;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CusShapeControlModern : BaseComponentSkin<CusShapeControl>
    {
        public CusShapeControlModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CusShapeControl> CreateDescriptor() => new StyleDescriptor<CusShapeControl>()
           .Once(control =>
           {

                control.LineWidth = Variables.LineWidth;

                // Left and right use the same margin, 0, 2, 0, -2, while up uses none.
                control.ArrowHeadLeft = CreateImage("\uf184", new System.Windows.Forms.Padding(0, 2, 0, -2));
                control.ArrowHeadUp = CreateImage("\uf19c", new System.Windows.Forms.Padding(0, 0, 0, 0));
                control.ArrowHeadRight = CreateImage("\uf1a2", new System.Windows.Forms.Padding(0, 2, 0, -2));
                control.ArrowHeadDown = FontIcons.CreateImageFromText("\uf2a1", SkinFont.Icons, SkinPalette.BrandStrong, new Size(25, 25), new System.Windows.Forms.Padding(-1, 3, 1, -3));

                control.ShapeColour = SkinPalette.BrandStrong;
                control.LineColour = SkinPalette.BrandStrong;

                // All four gradient endpoints set here are NeutralStrong. The light finish and
                // dark start colours are not assigned in this block.
                control.LightGradientLineStartColour = SkinPalette.NeutralStrong;
                control.MediumGradientLineStartColour = SkinPalette.NeutralStrong;
                control.DarkGradientLineFinishColour = SkinPalette.NeutralStrong;
                control.MediumGradientLineFinishColour = SkinPalette.NeutralStrong;

                control.LeftLineStartPositionOffset = 0;
                control.LeftLineEndPositionOffset = 0;
                // Only the arrowhead offsets are non-zero: left -6, right -22 and down -18. Every
                // line start and end offset is 0.
                control.LeftArrowHeadPositionOffset = -6;

                control.RightLineStartPositionOffset = 0;
                control.RightLineEndPositionOffset = 0;
                control.RightArrowHeadPositionOffset = -22;

                control.UpLineStartPositionOffset = 0;
                control.UpLineEndPositionOffset = 0;
                control.UpArrowHeadPositionOffset = 0;

                control.DownLineStartPositionOffset = 0;
                control.DownLineEndPositionOffset = 0;
                control.DownArrowHeadPositionOffset = -18;

            });

        private Image CreateImage(string iconString, System.Windows.Forms.Padding margin)
        {
            // Each call builds a new Font that takes only the family from the icon font and fixes
            // the size at 20 pixels, bold.
            var iconFont = new Font(SkinFont.Icons.FontFamily, 20, FontStyle.Bold, GraphicsUnit.Pixel);
            return FontIcons.CreateImageFromText(iconString, iconFont, SkinPalette.BrandStrong, new Size(25, 25), margin);
        }

    }
}
