/*
 * Styles the company-file drop-down button in the status strip. The Once block fixes colours, the
 * drop-down arrow, layout and an above-left drop direction. Two complementary When blocks then
 * choose the icon by CompanyFileType. Demo company files get the demo container glyph drawn in
 * brand colours, and every other type gets no icon with all images cleared.
 */
using System.Windows.Forms;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.CSMDIParent;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CusCompanyFileStatusStripDropDownButtonModern : BaseComponentSkin<CusCompanyFileStatusStripDropDownButton>
    {
        public CusCompanyFileStatusStripDropDownButtonModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<CusCompanyFileStatusStripDropDownButton> CreateDescriptor() =>
            new StyleDescriptor<CusCompanyFileStatusStripDropDownButton>()
                .Once(c =>
                {
                    // Only the right margin changes, to 15; the other three sides keep whatever
                    // the control already had.
                    c.Margin = new Padding(c.Margin.Left, c.Margin.Top, 15, c.Margin.Bottom);
                    c.ForeColor = SkinPalette.BrandStrong;
                    c.ShowDropDownArrow = true;
                    c.TextImageRelation = TextImageRelation.ImageBeforeText;
                    c.DropDown.BackColor = SkinPalette.NeutralWeakest;
                    c.TextOffset = 0;
                    c.DropDownDirection = ToolStripDropDownDirection.AboveLeft;
                }).When(c => c.CompanyFileType == CompanyFileType.DemoCompanyFile, c =>
                    {
                        c.IconType = IconType.ContainerDemo;
                        c.Padding = new Padding(0, 8, 12, 8);
                        // Normal and rollover share one image in BrandStrong, and only the pressed
                        // image uses the darker BrandStronger.
                        c.ImageNormal = c.ImageRollover = FontIcons.CreateImageFromText(c.IconType, SkinFont.Icons, SkinPalette.BrandStrong, 0, 1);
                        c.ImagePressed = FontIcons.CreateImageFromText(c.IconType, SkinFont.Icons, SkinPalette.BrandStronger, 0, 1);
                    })
                .When(c => c.CompanyFileType != CompanyFileType.DemoCompanyFile, c =>
                    {
                        c.IconType = IconType.None;
                        // The top padding here is one pixel larger than in the demo branch, 9
                        // against 8.
                        c.Padding = new Padding(0, 9, 12, 8);
                        // All three images are set to null, so no demo icon image is left on the
                        // button once this branch applies.
                        c.ImageNormal = c.ImageRollover = c.ImagePressed = null;
                    });
    }
}
