/*
 * Builds a receive-money view in its constructor. A flow panel of labelled input controls sits at
 * the top, with a tinted panel holding an H4 label and a progress bar below it. A tab control
 * fills the rest; its first page has a find bar over a grid of three sample allocation lines, its
 * second a group with a styled panel, and its third is disabled. After construction, the only
 * setting exposed is the tint of the Int panel.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using VALNEVIK.Brivodex.UI.Framework.Enums;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Controls.Custom.Validation;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;

namespace VALNEVIK.Brivodex.UI.Forms.Banking
{
    /// <summary>
    /// The receive money screen: the deposit details above the lines; the interest (int) area is tinted.
    /// </summary>
    public class ReceiveMoney : BaseViewContainer
    {
        /// <summary>
        /// Each control added to this panel gets the panel's 3 px margin on all sides, through
        /// StaFlowLayoutPanel.OnControlAdded.
        /// </summary>
        private readonly StaFlowLayoutPanel _details = new StaFlowLayoutPanel { Dock = DockStyle.Top, Height = 150, Padding = new Padding(12) };
        private readonly Panel _intPanel = new Panel { Dock = DockStyle.Top, Height = 64 };

        public ReceiveMoney()
        {
            Text = "Receive Money";
            var amount = new ExtCalculatorControl { Width = 120 };
            var tip = new SuperToolTip();
            tip.Items.Add(new ToolTipTitleItem { Text = "Tip" });
            tip.Items.Add(new ToolTipItem { Text = "Tip item" });
            // ExtToolTipController returns this same SuperToolTip from GetSuperTip whatever the
            // control, so hovering the calculator shows the title and item built above.
            amount.ToolTipController = new ExtToolTipController { SuperToolTip = tip };
            var blinky = new CusBlinky();
            // Controls flow in array order, so each StaLabel appears just before the editor it
            // names. The text edit is marked mandatory, so
            // InputControlStateHelper.IsMandatoryOrPreFilled reports true for it.
            _details.Controls.AddRange(new Control[]
            {
                new StaLabel { Text = "Combo Box", Width = 90, Height = 32 },
                new ExtComboBox { Width = 180, Text = "Item 1" },
                new StaLabel { Text = "Text Edit", Width = 70, Height = 32 },
                new ExtTextEdit { Width = 180, IsMandatory = true },
                new StaLabel { Text = "Calculator", Width = 70, Height = 32 },
                amount,
                blinky,
                new StaLabel { Text = "Date Edit", Width = 90, Height = 32 },
                new ExtDateEdit { Width = 140, DateTime = System.DateTime.Today },
                new StaLabel { Text = "Memo Edit", Width = 90, Height = 32 },
                new ExtMemoEdit { Width = 300, Height = 32 },
                new ExtCheckEdit { Properties = { Caption = "Check Edit" }, Width = 120 },
                new CusDrillDownLabel { Text = "Drill Down Label", Width = 200 },
                new StaLabel { Text = "Password", Width = 90, Height = 32 },
                new CusPasswordControl { Width = 180 },
                new StaLabel { Text = "Popup Container", Width = 130, Height = 32 },
                new ExtPopupContainerEdit { Width = 180 }
            });
            // StaLabel only records the H4 class; the label itself does nothing with it to change
            // its font.
            _intPanel.Controls.Add(new StaLabel { Text = "Int", FontClass = FontClass.H4, Location = new Point(12, 8), AutoSize = true });
            _intPanel.Controls.Add(new ExtProgressBar { Location = new Point(12, 36), Width = 300, Position = 40 });
            var tabs = new ExtXtraTabControl { Dock = DockStyle.Fill };
            var allocation = new ExtXtraTabPage { Text = "Page 1" };
            var find = new ExtGridFindControl { Dock = DockStyle.Top };
            var view = new ExtGridView { OptionsView = { ShowFilterPanel = true } };
            view.Columns.Add(new GridColumn { FieldName = "Account", Caption = "Account", Width = 160, OptionsColumn = { ReadOnly = true } });
            view.Columns.Add(new GridColumn { FieldName = "Amount", Caption = "Amount", Width = 100 });
            view.Columns.Add(new GridColumn { FieldName = "Memo", Caption = "Memo", Width = 240 });
            // The view's own DrillDownColumn is added after the three data columns, so it comes
            // last.
            view.Columns.Add(view.DrillDownColumn);
            // The columns bind by FieldName to Allocation's Account, Amount and Memo properties.
            // The Account column is read-only, while Amount and Memo stay editable.
            var grid = new GridControl
            {
                Dock = DockStyle.Fill,
                MainView = view,
                DataSource = new[]
                {
                    new Allocation { Account = "Line 1", Amount = 1m, Memo = "Memo 1" },
                    new Allocation { Account = "Line 2", Amount = 2m, Memo = "Memo 2" },
                    new Allocation { Account = "Line 3", Amount = 3m, Memo = "Memo 3" }
                }
            };
            // The grid (Fill) is added before the find bar (Top). The last control added is docked
            // first, so the find bar takes the top edge and the grid fills what is left.
            allocation.Controls.Add(grid);
            allocation.Controls.Add(find);
            var notes = new ExtXtraTabPage { Text = "Page 2" };
            var group = new ExtGroupControl { Text = "Group", Dock = DockStyle.Fill };
            var panel = new ExtPanelControl { PanelClass = PanelClass.StandardPanel, Location = new Point(12, 40), Size = new Size(360, 90) };
            panel.Controls.Add(new ExtLabelControl { Text = "Label", FontClass = FontClass.Paragraph, Location = new Point(12, 12) });
            panel.Controls.Add(new ExtPictureIcon { PictureKind = PictureKind.New, Location = new Point(12, 44) });
            group.Controls.Add(panel);
            group.Controls.Add(new ExtMarqueeProgressBar { Location = new Point(12, 150), Width = 360 });
            notes.Controls.Add(group);
            tabs.AddPage(allocation);
            tabs.AddPage(notes);
            tabs.AddPage(new ExtXtraTabPage { Text = "Page 3", Enabled = false });
            // Because the last control added docks first, adding tabs, then _intPanel, then
            // _details stacks the details at the top, the Int panel under them and the tabs
            // filling the rest. BaseViewContainer.OnControlAdded then sends its header to the
            // back, so the header docks above all three.
            Controls.Add(tabs);
            Controls.Add(_intPanel);
            Controls.Add(_details);
            blinky.ShowMessage("Warning", new ControlInfo { Header = "Tip", Message = "Warning" });
        }

        /// <summary>
        /// Reads and writes the Int panel's BackColor directly, so a new value tints the panel at
        /// once; no copy is kept here.
        /// </summary>
        public Color ReceiveMoneyIntBackColor { get => _intPanel.BackColor; set => _intPanel.BackColor = value; }

        /// <summary>
        /// A line of the receipt's allocation.
        /// </summary>
        public class Allocation
        {
            /// <summary>
            /// The property names must match the grid columns' FieldName values, or those columns
            /// show nothing.
            /// </summary>
            public string Account { get; set; }
            public decimal Amount { get; set; }
            public string Memo { get; set; }
        }
    }
}
