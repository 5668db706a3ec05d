/*
 * Restyles the grid look-up edit popup used by repository-backed views. The descriptor only hands
 * ReskinLookUpEditForm to the view as a callback and sets a skin offset. The callback enlarges the
 * popup, turns the refresh button into an icon, adds a vertical separator to its left and lays the
 * other buttons out from right to left. A running x coordinate, passed by ref through
 * DrawSeparator and PositionButton, carries the layout from one control to the next, so the order
 * of the calls fixes the order of the buttons on screen.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using VALNEVIK.Brivodex.UI.Controls.Extensions;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Form
{
    public class BaseViewWithRepositoryModern : BaseComponentSkin<BaseViewWithRepository>
    {
        /// <summary>
        /// Horizontal gap in pixels that PositionButton leaves between neighbouring buttons.
        /// </summary>
        private int _popupGridLookUpEditFormButtonsMargin = 4;
        public BaseViewWithRepositoryModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }
        protected override IStyleDescriptor<BaseViewWithRepository> CreateDescriptor()
        {
            return new StyleDescriptor<BaseViewWithRepository>()
                .Once(p =>
                {
                    p.RenderSkinForPopupGridLookUpEditForm = ReskinLookUpEditForm;
                    p.SkinOffset = 17;
                });
        }
        private void ReskinLookUpEditForm(PopupGridLookUpEditForm grdForm)
        {
            grdForm.Height += 80;
            grdForm.Width += 120;
            grdForm.BackColor = SkinPalette.NeutralWeakest;
            var x = 0;
            var y = 0;
            // A popup that already holds separator1 has been laid out before. Skipping it keeps a
            // second separator from being added and the buttons from being shifted twice.
            if (grdForm.Controls.ContainsKey("separator1") == false)
            {
                x = 0;

                y = 0;
                using (var graphics = grdForm.CreateGraphics())
                {

                    // The refresh button moves 4 px left and 14 px up and becomes the anchor of
                    // the row. Its new X is where the separator's right edge goes: a button at
                    // (300, 50) moves to (296, 36), and the separator then starts at 275.
                    if (grdForm.TryGetButtonByName("btnRefresh", out ExtSimpleButton refreshButton))
                    {
                        y = refreshButton.Location.Y - 14;
                        x = refreshButton.Location.X - 4;
                        refreshButton.Location = new Point(x, y);
                        refreshButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                        refreshButton.Appearance.BorderColor = Color.Transparent;
                        refreshButton.BackColor = Color.Transparent;
                        refreshButton.Image = null;
                        refreshButton.Text = SkinManager.ToolLayoutIcons.SearchIcon;
                        refreshButton.TextAlign = ContentAlignment.MiddleCenter;
                        refreshButton.Font = this.SkinFont.Icons;
                        refreshButton.ForeColor = this.SkinPalette.BrandStrong;
                        refreshButton.Size = new Size(26, 32);
                    }

                    DrawSeparator(grdForm, ref x, y);


                    // Each PositionButton call places a button just left of the previous control,
                    // so Use sits next to the separator, New to the left of Use and EasyAdd to the
                    // left of New. With a Use caption measuring 40 px, Use gets width 56 and X =
                    // 275 - 60 = 215.
                    if (grdForm.TryGetButtonByName("btnUse", out ExtSimpleButton useButton)) PositionButton(useButton, graphics, ref x, y);

                    if (grdForm.TryGetButtonByName("btnNew", out ExtSimpleButton newButton))
                    {
                        newButton.ButtonClass = ButtonClass.Primary;
                        PositionButton(newButton, graphics, ref x, y);
                    }

                    if (grdForm.TryGetButtonByName("btnEasyAdd", out ExtSimpleButton easyAddButton))
                    {
                        easyAddButton.ButtonClass = ButtonClass.Primary;
                        PositionButton(easyAddButton, graphics, ref x, y);
                    }

                    // Close is sized to its caption and moved to the shared row y. It keeps its X
                    // and leaves the running x unchanged.
                    if (grdForm.TryGetButtonByName("btnClose", out ExtSimpleButton closeButton))
                    {
                        closeButton.ButtonClass = ButtonClass.Primary;
                        var size = graphics.MeasureString(closeButton.Text, closeButton.Font);
                        closeButton.Width = (int)size.Width + 16;
                        closeButton.Location = new Point(closeButton.Location.X, y);
                    }
                }
            }
        }
        /// <summary>
        /// Adds a 21 by 32 vertical separator whose right edge sits at the incoming x, and leaves x
        /// at its left edge. The bottom-right anchor keeps it at a fixed distance from that corner
        /// when the popup is resized.
        /// </summary>
        private void DrawSeparator(PopupGridLookUpEditForm grdForm, ref int x, int y)
        {
            var separator = new SeparatorControl();
            separator.Name = "separator1";
            separator.BackColor = this.SkinPalette.Transparent;
            separator.LineColor = this.SkinPalette.NeutralWeak;
            separator.LineOrientation = Orientation.Vertical;
            separator.Padding = new Padding(0);
            separator.Size = new Size(21, 32);
            x = x - separator.Width;
            separator.Location = new Point(x, y);
            separator.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            grdForm.Controls.Add(separator);
        }

        /// <summary>
        /// Sizes the button to its measured caption plus 16 px. It then moves x left by that width
        /// plus the margin, so the button's right edge stops one margin short of the previous
        /// control.
        /// </summary>
        private void PositionButton(ExtSimpleButton button, Graphics g, ref int x, int y)
        {
            var size = g.MeasureString(button.Text, button.Font);
            button.Width = (int)size.Width + 16;
            x = x - (button.Width + _popupGridLookUpEditFormButtonsMargin);
            button.Location = new Point(x, y);
        }
    }
}
