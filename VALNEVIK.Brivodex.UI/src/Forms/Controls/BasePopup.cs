/*
 * Builds the list popup that BaseEntityComboBox.ShowPopup places inside a borderless form, which
 * takes its height from this control's Height. The content panel fills the space above a 32-pixel
 * button strip and paints its own vertical gradient and optional separator line. Each colour or
 * separator setter invalidates only the content panel, so the next paint picks up the new value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.External;

namespace VALNEVIK.Brivodex.UI.Forms.Controls
{
    /// <summary>
    /// The list popup of a lookup: the content (painted from ContentPanelBackColor to ContentPanelBackColor2) above a
    /// bottom panel with the advanced-search and refresh buttons, with a separator line between them when shown.
    /// </summary>
    public class BasePopup : UserControl
    {
        private readonly Panel _content = new Panel { Dock = DockStyle.Fill };
        /// <summary>
        /// A RightToLeft flow puts the first added control at the right edge, so Refresh sits
        /// rightmost with Advanced Search to its left.
        /// </summary>
        private readonly FlowLayoutPanel _bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        private Color _contentPanelBackColor = SystemColors.Window;
        private Color _contentPanelBackColor2 = SystemColors.Control;
        private bool _showSeparator;

        public BasePopup()
        {
            Size = new Size(420, 240);
            btnPopupAdvanceSearch = new SimpleButton { Text = "Advanced Search", Width = 120, Image = new Bitmap(16, 16) };
            btnPopupRefresh = new ExtSimpleButton { Text = "Refresh", Width = 80, ButtonClass = ButtonClass.Secondary };
            _bottom.Controls.Add(btnPopupRefresh);
            _bottom.Controls.Add(btnPopupAdvanceSearch);
            _content.Paint += PaintContent;
            // Content is added before the bottom strip, so it is docked last and fills whatever
            // the bottom-docked strip leaves.
            Controls.Add(_content);
            Controls.Add(_bottom);
        }

        public SimpleButton btnPopupAdvanceSearch { get; }
        public ExtSimpleButton btnPopupRefresh { get; }
        public Control Content => _content;
        public int BottomPanelHeight { get => _bottom.Height; set => _bottom.Height = value; }
        public Color BottomPanelBackColor { get => _bottom.BackColor; set => _bottom.BackColor = value; }
        public Color ContentPanelBackColor { get => _contentPanelBackColor; set { _contentPanelBackColor = value; _content.Invalidate(); } }
        public Color ContentPanelBackColor2 { get => _contentPanelBackColor2; set { _contentPanelBackColor2 = value; _content.Invalidate(); } }
        public bool ShowSeparator { get => _showSeparator; set { _showSeparator = value; _content.Invalidate(); } }

        private void PaintContent(object sender, PaintEventArgs e)
        {
            // LinearGradientBrush rejects an empty rectangle, so painting is skipped while the
            // panel has no area.
            if (_content.Width <= 0 || _content.Height <= 0)
            {
                return;
            }
            // At 90 degrees the gradient runs top to bottom, with ContentPanelBackColor at the top
            // edge and ContentPanelBackColor2 at the bottom.
            using (var brush = new LinearGradientBrush(_content.ClientRectangle, ContentPanelBackColor, ContentPanelBackColor2, 90f))
            {
                e.Graphics.FillRectangle(brush, _content.ClientRectangle);
            }
            if (ShowSeparator)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, _content.Height - 1, _content.Width, _content.Height - 1);
            }
        }
    }
}
