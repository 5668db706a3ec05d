/*
 * Styles the shared popup in the descriptor's Once step: it sets the bottom panel height, gives
 * the content and bottom panels one neutral background, turns the separator on, clears the
 * advance-search image and restyles the refresh button as an icon-font glyph.
 */
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Forms.Controls;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Form
{
    public class BasePopupModern : BaseComponentSkin<BasePopup>
    {
        public BasePopupModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }
        protected override IStyleDescriptor<BasePopup> CreateDescriptor()
        {
            return new StyleDescriptor<BasePopup>()
                .Once(p =>
                {
                    p.BottomPanelHeight = Variables.DefaultPopupBottomPanelHeight;
                    p.ContentPanelBackColor = SkinPalette.NeutralWeakest;
                    p.ContentPanelBackColor2 = SkinPalette.NeutralWeakest;
                    p.BottomPanelBackColor = SkinPalette.NeutralWeakest;
                    p.ShowSeparator = true;
                    p.btnPopupAdvanceSearch.Image = null;
                    ReskinPopupRefresh(p.btnPopupRefresh);
                });
        }
        /// <summary>
        /// Turns the button into a flat 32 by 32 icon: the image is cleared so that the glyph in
        /// Text, drawn with the icon font, is what shows. The Use* option flags make the appearance
        /// border, back colour, fore colour and font set above apply.
        /// </summary>
        private void ReskinPopupRefresh(ExtSimpleButton sender)
        {
            sender.Padding = new Padding(0);
            sender.AutoSize = false;
            sender.Size = new Size(32, 32);
            sender.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            sender.Appearance.BorderColor = Color.Transparent;
            sender.Appearance.BackColor = Color.Transparent;
            sender.Image = null;
            sender.Text = "\uf13d"; // synching icons
            sender.Font = SkinFont.Icons;
            sender.ForeColor = SkinPalette.BrandStrong;
            sender.Appearance.Options.UseBorderColor = true;
            sender.Appearance.Options.UseBackColor = true;
            sender.Appearance.Options.UseForeColor = true;
            sender.Appearance.Options.UseFont = true;
        }
    }
}
