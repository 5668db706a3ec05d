/*
 * Lays out a home screen form that is built in its constructor. A header strip holds the company
 * name and a right-to-left row of tools. A body panel stacks the tab buttons, the selected tab's
 * page, the tiles and a bottom button row. Each CommandCentreTabType value gets a CCButton, and
 * clicking one calls SelectTab, which marks that button and replaces the centre content with a new
 * page from the factory dictionary. OnLayout puts the body under the header, narrowed and centred
 * when Centralized, and OnPaintBackground fills the side margins; most public properties forward
 * straight to child controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.Widgets;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The home screen: a header with the company name, search box, refresh and help buttons; a row of tab buttons;
    /// the page of the selected tab; and a bottom row of buttons. When centralized, the content keeps its width in the
    /// middle of the window and the sides take the maximized fill colour.
    /// </summary>
    public class CommandCentre : XtraForm
    {
        /// <summary>
        /// This is the widest the body gets when centralized. For example, a client area 1084 px
        /// wide gives a 960 px body starting at x = (1084 - 960) / 2 = 62.
        /// </summary>
        private const int ContentWidth = 960;
        private readonly Panel _header = new Panel { Dock = DockStyle.Top, Height = 48, BackColor = Color.Transparent };
        private readonly Label _companyName = new Label { Dock = DockStyle.Fill, Text = "Company", Padding = new Padding(16, 8, 0, 0), TextAlign = ContentAlignment.MiddleLeft };
        private readonly FlowLayoutPanel _headerTools = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 520, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(0, 8, 8, 0), BackColor = Color.Transparent };
        private readonly ButtonEdit _search = new ButtonEdit { Width = 220 };
        private readonly SimpleButton _refreshButton = new SimpleButton { Text = "Refresh", Size = new Size(32, 32), BorderStyle = BorderStyles.NoBorder };
        private readonly SeparatorControl _separator = new SeparatorControl { LineOrientation = Orientation.Vertical, Size = new Size(9, 32) };
        private readonly SimpleButton _helpButton = new SimpleButton { Text = "Help" };
        private readonly Panel _body = new Panel { BackColor = Color.Transparent };
        private readonly FlowLayoutPanel _groupPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 88, Padding = new Padding(8) };
        private readonly Panel _centre = new Panel { Dock = DockStyle.Top, Height = 200, BackColor = Color.Transparent };
        private readonly TilePanel _tiles = new TilePanel { Dock = DockStyle.Bottom, Height = 136 };
        private readonly FlowLayoutPanel _bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 48, Padding = new Padding(8) };
        private readonly StaCommandCentre _transactionButton = new StaCommandCentre { Text = "Transaction", Width = 140 };
        private readonly StaCommandCentre _businessInsightButton = new StaCommandCentre { Text = "Business Insight", Width = 140 };
        private readonly StaCommandCentre _emailButton = new StaCommandCentre { Text = "Email" };
        private readonly Dictionary<CommandCentreTabType, Func<CommandCentreTab>> _tabs;
        private bool _centralized;
        private bool _headerBorderVisible = true;
        private bool _refreshButtonVisible = true;
        private bool _separatorVisible = true;

        public CommandCentre()
        {
            Text = "Command Centre";
            Size = new Size(1100, 620);
            // After clearing, the search box has no buttons until some are added through
            // RepositoryItemButtonEditSearchIconButtons.
            _search.Properties.Buttons.Clear();
            // The panel flows right to left, so the first control added is the rightmost. That
            // puts help at the right edge, then the separator, refresh, and the search box
            // furthest left.
            _headerTools.Controls.AddRange(new Control[] { _helpButton, _separator, _refreshButton, _search });
            _header.Controls.Add(_companyName);
            _header.Controls.Add(_headerTools);
            // Draws a one-pixel line along the bottom edge of the header. The HeaderBorderVisible
            // setter invalidates the header, so a change shows at once.
            _header.Paint += (s, e) =>
            {
                if (HeaderBorderVisible)
                {
                    e.Graphics.DrawLine(SystemPens.ControlDark, 0, _header.Height - 1, _header.Width, _header.Height - 1);
                }
            };
            // The values are factories, not pages, so every selection builds a new page. Sales and
            // Inventory pass 4 as the second argument to the plain CommandCentreTab, while
            // TimeBilling and CardFile pass 3.
            _tabs = new Dictionary<CommandCentreTabType, Func<CommandCentreTab>>
            {
                [CommandCentreTabType.Accounts] = () => new CommandCentreAccounts(),
                [CommandCentreTabType.Banking] = () => new CommandCentreBanking(),
                [CommandCentreTabType.Sales] = () => new CommandCentreTab(CommandCentreTabType.Sales, 4),
                [CommandCentreTabType.TimeBilling] = () => new CommandCentreTab(CommandCentreTabType.TimeBilling, 3),
                [CommandCentreTabType.Purchases] = () => new CommandCentrePurchases(),
                [CommandCentreTabType.Payroll] = () => new CommandCentrePayroll(),
                [CommandCentreTabType.Inventory] = () => new CommandCentreTab(CommandCentreTabType.Inventory, 4),
                [CommandCentreTabType.CardFile] = () => new CommandCentreTab(CommandCentreTabType.CardFile, 3)
            };
            // Creates one button per enum value, in declaration order, each labelled with the
            // value's name.
            foreach (CommandCentreTabType tab in Enum.GetValues(typeof(CommandCentreTabType)))
            {
                var button = new CCButton { TabType = tab, Text = tab.ToString() };
                // The foreach variable is captured fresh on each iteration, so each button selects
                // its own tab, not the last one.
                button.Click += (s, e) => SelectTab(tab);
                _groupPanel.Controls.Add(button);
            }
            _bottom.Controls.AddRange(new Control[] { _transactionButton, _businessInsightButton, _emailButton });
            _tiles.Controls.Add(new Tile { Text = "Tile", Description = "Description" });
            _tiles.Controls.Add(new Tile { Text = "Disabled tile", Description = "Description", Enabled = false });
            // The last control added is docked first. So _bottom takes the bottom edge,
            // _groupPanel the top, _centre sits under the group panel, and _tiles sits above the
            // bottom row.
            _body.Controls.Add(_tiles);
            _body.Controls.Add(_centre);
            _body.Controls.Add(_groupPanel);
            _body.Controls.Add(_bottom);
            // The header is added last, so it docks to the top first. _body is not docked;
            // OnLayout sets its bounds.
            Controls.Add(_body);
            Controls.Add(_header);
            // The form opens on the Accounts tab.
            SelectTab(CommandCentreTabType.Accounts);
        }

        /// <summary>
        /// Shows the page of the tab.
        /// </summary>
        public void SelectTab(CommandCentreTabType tab)
        {
            // Exactly one button ends up selected, the one whose TabType matches. _tabs must hold
            // every value that has a button, because the indexer below throws KeyNotFoundException
            // for a missing key.
            foreach (var button in _groupPanel.Controls.OfType<CCButton>())
            {
                button.Selected = button.TabType == tab;
            }
            // Removes the previous page from the panel. It is not reused, because the next
            // selection builds a new one.
            _centre.Controls.Clear();
            _centre.Controls.Add(_tabs[tab]());
        }

        public bool Centralized
        {
            get => _centralized;
            // Layout recomputes the body's width and position. The invalidate repaints the side
            // fills, which appear or disappear with this flag.
            set { _centralized = value; PerformLayout(); Invalidate(); }
        }

        public int CommandCentreHeaderHeight { get => _header.Height; set => _header.Height = value; }
        public DockStyle CenterDockStyle { get => _centre.Dock; set => _centre.Dock = value; }
        public int TransactionButtonWidth { get => _transactionButton.Width; set => _transactionButton.Width = value; }
        public int BusinessInsightButtonWidth { get => _businessInsightButton.Width; set => _businessInsightButton.Width = value; }
        public Padding CentrePanelPadding { get => _centre.Padding; set => _centre.Padding = value; }
        public Padding EmailButtonPadding { get => _emailButton.Padding; set => _emailButton.Padding = value; }
        public Color GroupPanelBackColor { get => _groupPanel.BackColor; set => _groupPanel.BackColor = value; }
        public Color CompanyNameForeColor { get => _companyName.ForeColor; set => _companyName.ForeColor = value; }
        public Color BottomBackColor { get => _bottom.BackColor; set => _bottom.BackColor = value; }
        public Color MaximizedFillColor { get; set; } = SystemColors.AppWorkspace;
        public Font CompanyNameFont { get => _companyName.Font; set => _companyName.Font = value; }

        public VertAlignment CompanyNameTextAlign
        {
            // Only TopLeft and BottomLeft map to Top and Bottom. Any other alignment, for example
            // TopRight, reads as Center.
            get => _companyName.TextAlign == ContentAlignment.TopLeft ? VertAlignment.Top : _companyName.TextAlign == ContentAlignment.BottomLeft ? VertAlignment.Bottom : VertAlignment.Center;
            // Any value other than Top or Bottom sets MiddleLeft.
            set => _companyName.TextAlign = value == VertAlignment.Top ? ContentAlignment.TopLeft : value == VertAlignment.Bottom ? ContentAlignment.BottomLeft : ContentAlignment.MiddleLeft;
        }

        public Size HelpButtonSize { get => _helpButton.Size; set => _helpButton.Size = value; }
        public BorderStyles HelpButtonBorder { get => _helpButton.BorderStyle; set => _helpButton.BorderStyle = value; }
        public EditorButtonCollection RepositoryItemButtonEditSearchIconButtons => _search.Properties.Buttons;
        public string RefreshButtonIcon { get => _refreshButton.Text; set => _refreshButton.Text = value; }
        public Padding RefreshButtonMargin { get => _refreshButton.Margin; set => _refreshButton.Margin = value; }
        /// <summary>
        /// The getter returns the stored flag rather than _refreshButton.Visible, because Visible
        /// reads false while the form is not shown. The setter assigns both in one chain.
        /// </summary>
        public bool RefreshButtonVisible { get => _refreshButtonVisible; set => _refreshButton.Visible = _refreshButtonVisible = value; }
        public int RefreshButtonHeight { get => _refreshButton.Height; set => _refreshButton.Height = value; }
        public bool SeparatorVisible { get => _separatorVisible; set => _separator.Visible = _separatorVisible = value; }
        public int SeparatorHeight { get => _separator.Height; set => _separator.Height = value; }
        public Padding SeparatorMargin { get => _separator.Margin; set => _separator.Margin = value; }

        public bool HeaderBorderVisible
        {
            get => _headerBorderVisible;
            set { _headerBorderVisible = value; _header.Invalidate(); }
        }

        /// <summary>
        /// The body starts under the header and spans the full client width, or at most
        /// ContentWidth centred when Centralized. For example, a 1084x581 client with a 48 px
        /// header gives a body at (62, 48) sized 960x533. A client narrower than 960 keeps the full
        /// width at x = 0.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            var top = _header.Bottom;
            var width = Centralized ? Math.Min(ContentWidth, ClientSize.Width) : ClientSize.Width;
            _body.Bounds = new Rectangle((ClientSize.Width - width) / 2, top, width, ClientSize.Height - top);
            base.OnLayout(levent);
        }

        /// <summary>
        /// A resize moves the centred body and the side fills, so the form is laid out again and
        /// repainted in full.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PerformLayout();
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // When not centralized, the body spans the full width and there are no margins to
            // fill.
            if (!Centralized)
            {
                return;
            }
            using (var fill = new SolidBrush(MaximizedFillColor))
            {
                // Fills the strip from the left edge to the body and the strip from the body to
                // the right edge, both only over the body's height, so the header area keeps the
                // normal background.
                e.Graphics.FillRectangle(fill, 0, _body.Top, _body.Left, _body.Height);
                e.Graphics.FillRectangle(fill, _body.Right, _body.Top, ClientSize.Width - _body.Right, _body.Height);
            }
        }
    }
}
