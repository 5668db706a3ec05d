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
    /// A grid lookup with a rounded border; its popup has the Refresh, Use, New, Easy Add and Close buttons, and the
    /// view it sits in styles the popup.
    /// </summary>
    public class ExtGridLookUpEdit : GridLookUpEdit
    {
        private Border _border;

        public Border Border
        {
            get => _border;
            set { _border = value; Invalidate(); }
        }

        protected override DevExpress.XtraEditors.Repository.RepositoryItem CreateRepositoryItem() => new ExtRepositoryItemGridLookUpEdit();

        public void SetFont(ISkinFont skinFont)
        {
            Font = skinFont.Paragraph;
            Properties.View.Font = skinFont.Paragraph;
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            var form = (PopupGridLookUpEditForm)base.CreatePopupForm();
            form.Padding = new Padding(0, 0, 0, 44);
            if (Properties is ExtRepositoryItemGridLookUpEdit item && item.TurnOnNewSkin)
            {
                form.BackColor = item.Appearance.GetBackColor(form.BackColor);
                form.Grid.BackColor = form.BackColor;
                form.Grid.ForeColor = item.Appearance.GetForeColor(form.Grid.ForeColor);
                form.Grid.Font = item.Appearance.GetFont(form.Grid.Font);
            }
            var x = form.Width - 8;
            foreach (var (name, text) in new[] { ("btnClose", "Close"), ("btnEasyAdd", "Easy Add"), ("btnNew", "New"), ("btnUse", "Use"), ("btnRefresh", "Refresh") })
            {
                var button = new ExtSimpleButton { Name = name, Text = text, ButtonClass = ButtonClass.Secondary, Width = 72, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
                x -= button.Width + 4;
                button.Location = new Point(x, form.Height - 36);
                if (name == "btnClose")
                    button.Click += (s, e) => ClosePopup();
                form.Controls.Add(button);
            }
            (FindForm() as BaseViewWithRepository)?.RenderSkinForPopupGridLookUpEditForm?.Invoke(form);
            return form;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Border != null && Border.Width > 0)
                using (var pen = new Pen(Border.Color, Border.Width))
                using (var path = CachedRoundedBackgroundPainter.RoundedRectangle(new Rectangle(0, 0, Width - 1, Height - 1), Border.Radius.Value))
                    e.Graphics.DrawPath(pen, path);
        }
    }
}
