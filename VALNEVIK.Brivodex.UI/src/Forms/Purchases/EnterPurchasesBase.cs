/*
 * Builds a purchase-entry frame from four docked areas: a top section 150 high, a middle section
 * that fills the rest, a bottom section holding the tax combo, and a right-to-left button strip
 * below it. All three sections share one Paint handler. It fills a vertical gradient taken from
 * the main palette for the top and middle sections and from the bottom palette for the bottom one.
 * It then draws a one-pixel frame unless that section's suppress flag is set. Each palette and
 * flag setter invalidates the sections it affects, so the change shows on their next paint.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Utilities;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;

namespace VALNEVIK.Brivodex.UI.Forms.Purchases
{
    /// <summary>
    /// The frame of the purchase screens: the main section (supplier and details) and the middle section (lines) in
    /// the main palette, the bottom section (totals) in the bottom palette, and the buttons panel; each section is
    /// boxed unless its border is suppressed.
    /// </summary>
    public class EnterPurchasesBase : BaseViewWithRepository
    {
        /// <summary>
        /// Backing fields for the palette and border-flag properties; each is read only inside
        /// PaintSection.
        /// </summary>
        private ColourPaletteList _mainColourPalette, _bottomColourPalette;
        private bool _mainBorderStyleSuppress, _middleBorderStyleSuppress, _bottomBorderStyleSuppress;

        public EnterPurchasesBase()
        {
            Text = "Enter Purchases";
            // The strip flows right to left, so the first button added sits at the right edge and
            // the next one to its left.
            ButtonsPanel.Controls.Add(new ExtSimpleButton { Text = "Secondary", ButtonClass = ButtonClass.Secondary, Width = 90 });
            ButtonsPanel.Controls.Add(new ExtSimpleButton { Text = "Text", ButtonClass = ButtonClass.Text, Width = 90 });
            BottomSection.Controls.Add(TaxCombo);
            // One handler serves all three sections; it tells them apart by comparing the sender
            // with each section.
            foreach (var section in new[] { MainSection, MiddleSection, BottomSection })
            {
                section.Paint += PaintSection;
            }
            // WinForms lays docked controls out from the back of the z-order, so ButtonsPanel,
            // added last, takes the very bottom before BottomSection stacks above it.
            Controls.Add(MiddleSection);
            Controls.Add(MainSection);
            Controls.Add(BottomSection);
            Controls.Add(ButtonsPanel);
            // Keeping the Fill section at the front of the z-order makes it laid out last, so it
            // gets only the space the other docked panels leave.
            MiddleSection.BringToFront();
            var bars = new ExtBarManager { Form = this };
            // BeginGroup on the next item starts a new group before the first bar button.
            bars.Items.Add(new ExtBarEditItem { Caption = "Bar Edit Item", EditWidth = 200 });
            bars.Items.Add(new DevExpress.XtraBars.BarButtonItem { Caption = "Bar Button 1", BeginGroup = true });
            bars.Items.Add(new DevExpress.XtraBars.BarButtonItem { Caption = "Bar Button 2" });
        }

        protected Panel MainSection { get; } = new Panel { Dock = DockStyle.Top, Height = 150 };
        protected Panel MiddleSection { get; } = new Panel { Dock = DockStyle.Fill };
        protected Panel BottomSection { get; } = new Panel { Dock = DockStyle.Bottom, Height = 70 };
        protected FlowLayoutPanel ButtonsPanel { get; } = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 48, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
        /// <summary>
        /// The location is relative to BottomSection, the panel the combo is added to.
        /// </summary>
        protected ExtComboBox TaxCombo { get; } = new ExtComboBox { Location = new Point(12, 20), Size = new Size(60, 24) };

        /// <summary>
        /// The main palette colours both the main and the middle sections, so both are repainted.
        /// </summary>
        public ColourPaletteList MainColourPalette { get => _mainColourPalette; set { _mainColourPalette = value; MainSection.Invalidate(); MiddleSection.Invalidate(); } }
        public ColourPaletteList BottomColourPalette { get => _bottomColourPalette; set { _bottomColourPalette = value; BottomSection.Invalidate(); } }
        public Color ButtonsPanelBackColor { get => ButtonsPanel.BackColor; set => ButtonsPanel.BackColor = value; }
        public bool MainBorderStyleSuppress { get => _mainBorderStyleSuppress; set { _mainBorderStyleSuppress = value; MainSection.Invalidate(); } }
        public bool MiddleBorderStyleSuppress { get => _middleBorderStyleSuppress; set { _middleBorderStyleSuppress = value; MiddleSection.Invalidate(); } }
        public bool BottomBorderStyleSuppress { get => _bottomBorderStyleSuppress; set { _bottomBorderStyleSuppress = value; BottomSection.Invalidate(); } }
        public Size DDLTaxSize { get => TaxCombo.Size; set => TaxCombo.Size = value; }

        private void PaintSection(object sender, PaintEventArgs e)
        {
            var section = (Panel)sender;
            // A gradient brush cannot be built over an empty rectangle, so a collapsed section is
            // not painted.
            if (section.Width <= 0 || section.Height <= 0)
            {
                return;
            }
            var gradient = (section == BottomSection ? BottomColourPalette : MainColourPalette).AsColorGradient();
            // An angle of 90 degrees runs the gradient from the Top colour at the upper edge to
            // the Bottom colour at the lower edge.
            using (var brush = new LinearGradientBrush(section.ClientRectangle, gradient.Top, gradient.Bottom, 90f))
            {
                e.Graphics.FillRectangle(brush, section.ClientRectangle);
            }
            // Any section that is neither main nor middle reads the bottom flag.
            var suppress = section == MainSection ? MainBorderStyleSuppress : section == MiddleSection ? MiddleBorderStyleSuppress : BottomBorderStyleSuppress;
            if (!suppress)
            {
                // The outline is drawn one pixel wider and taller than its size, so on a 400 by
                // 150 panel the rectangle 0,0,399,149 lands on the last visible column and row.
                e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, section.Width - 1, section.Height - 1);
            }
        }
    }
}
