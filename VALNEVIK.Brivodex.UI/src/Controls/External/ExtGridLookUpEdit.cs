/*
 * Adds a drawn rounded border, a product repository item and a row of buttons to a grid lookup's
 * popup. CreatePopupForm builds the popup once per form: it reserves a strip at the bottom, copies
 * the item's appearance onto the popup when the new skin is on, adds the buttons, and hooks the
 * first Popup so the enclosing view can restyle the form. OnPaint draws the border after the base
 * paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A grid lookup with a rounded border; its popup has, below the grid, the Close button at the left and the Easy
    /// Add, New, Use and Refresh buttons at the right, and the view it sits in styles the popup.
    /// </summary>
    public class ExtGridLookUpEdit : GridLookUpEdit
    {
        private Border _border;

        public Border Border
        {
            get => _border;
            // Repaints at once so a new border shows without waiting for another paint.
            set { _border = value; Invalidate(); }
        }

        /// <summary>
        /// Returning the product item lets CreatePopupForm test TurnOnNewSkin and makes the
        /// lookup's view an ExtGridView.
        /// </summary>
        protected override DevExpress.XtraEditors.Repository.RepositoryItem CreateRepositoryItem() => new ExtRepositoryItemGridLookUpEdit();

        public void SetFont(ISkinFont skinFont)
        {
            Font = skinFont.Paragraph;
            Properties.View.Font = skinFont.Paragraph;
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            var form = (PopupGridLookUpEditForm)base.CreatePopupForm();
            // The 52-pixel bottom padding keeps the grid clear of the buttons, which sit 36 pixels
            // above the form's bottom.
            form.Padding = new Padding(0, 0, 0, 52);
            // Refresh, Use, New and Easy Add take 4 × (52 + 4) = 224 pixels from the right, and
            // Close sits at 8 to 64, so a width of at least 380 keeps them apart.
            form.Width = Math.Max(form.Width, 380);
            if (Properties is ExtRepositoryItemGridLookUpEdit item && item.TurnOnNewSkin)
            {
                form.BackColor = item.Appearance.GetBackColor(form.BackColor);
                form.Grid.BackColor = form.BackColor;
                form.Grid.ForeColor = item.Appearance.GetForeColor(form.Grid.ForeColor);
                form.Grid.Font = item.Appearance.GetFont(form.Grid.Font);
            }
            var close = new ExtSimpleButton { Name = "btnClose", Text = "Close", ButtonClass = ButtonClass.Secondary, Width = 56, Location = new Point(8, form.Height - 36), Anchor = AnchorStyles.Bottom | AnchorStyles.Left };
            close.Click += (s, e) => ClosePopup();
            form.Controls.Add(close);
            var x = form.Width - 4;
            // Each button goes left of the one before it: at width 380, Refresh is at 320, Use at
            // 264, New at 208 and Easy Add at 152.
            foreach (var (name, text) in new[] { ("btnRefresh", "Refresh"), ("btnUse", "Use"), ("btnNew", "New"), ("btnEasyAdd", "Easy Add") })
            {
                var button = new ExtSimpleButton { Name = name, Text = text, ButtonClass = ButtonClass.Secondary, Width = 52, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
                x -= button.Width + 4;
                button.Location = new Point(x, form.Height - 36);
                form.Controls.Add(button);
            }
            // The view lays the popup out once it is shown, after the popup's buttons took their own look and size.
            EventHandler render = null;
            render = (s, e) =>
            {
                // The handler removes itself, so the view's render hook runs only on the first
                // Popup of this form.
                Popup -= render;
                (FindForm() as BaseViewWithRepository)?.RenderSkinForPopupGridLookUpEditForm?.Invoke(form);
            };
            Popup += render;
            return form;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // A null border or a zero width draws no line.
            if (Border != null && Border.Width > 0)
            {
                // The path is one pixel smaller than the control so its right and bottom edges
                // fall inside the client area.
                using (var pen = new Pen(Border.Color, Border.Width))
                using (var path = CachedRoundedBackgroundPainter.RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), Border.Radius.Value))
                {
                    e.Graphics.DrawPath(pen, path);
                }
            }
        }
    }
}
