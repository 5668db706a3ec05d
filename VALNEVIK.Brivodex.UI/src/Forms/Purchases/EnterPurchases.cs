/*
 * Builds the purchase entry screen inside the sections that EnterPurchasesBase provides and fills
 * them with fixed entries: two suppliers, two jobs and three lines. The purchase type is held in
 * PurchasesFormType, whose setter rewrites the header text. The type selector feeds that setter
 * whenever its text parses as a type. The remaining properties each pass straight through to one
 * child control. The header keeps its last text when the type is set to null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Forms.Controls;
using FormType = VALNEVIK.Brivodex.UI.Forms.Purchases.PurchasesFormType;

namespace VALNEVIK.Brivodex.UI.Forms.Purchases
{
    /// <summary>
    /// The purchase entry screen: a top panel with the purchase type header (its text, font, alignment, padding and
    /// back colour), the type selector and the info picture; the supplier lookup, the date and the Pay Now button; the
    /// lines grid.
    /// </summary>
    public class EnterPurchases : EnterPurchasesBase
    {
        private readonly Panel _topPanel = new Panel { Dock = DockStyle.Top, Height = 44 };
        private readonly Label _purchasesType = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private readonly ExtComboBox _typeSelector = new ExtComboBox { Dock = DockStyle.Right, Width = 140 };
        private readonly PictureBox _pictureEdit = new PictureBox { Dock = DockStyle.Right, Width = 32, SizeMode = PictureBoxSizeMode.CenterImage };
        private readonly ExtDropDownButton _payNow = new ExtDropDownButton { Text = "Pay Now", ButtonClass = DropDownButtonClass.Secondary, Location = new Point(560, 20), Width = 110 };
        private readonly ExtTextEdit _supplierInvoice = new ExtTextEdit { Location = new Point(330, 54), Width = 140, IsPreFilled = true };
        private FormType? _purchasesFormType;
        private bool _purchasesFormTypeVisible = true;

        /// <summary>
        /// With no argument the screen opens as a Bill, so the header reads BILL.
        /// </summary>
        public EnterPurchases()
            : this(FormType.Bill)
        {
        }

        public EnterPurchases(FormType? purchasesFormType)
        {
            _typeSelector.Properties.Items.AddRange(new object[] { FormType.Quote, FormType.Order, FormType.Bill, FormType.ReceiveItems });
            // The selector holds the enum values themselves, whose text is their names, so
            // Enum.TryParse succeeds for each listed item; text that does not parse leaves the
            // type and the header unchanged.
            _typeSelector.EditValueChanged += (s, e) =>
            {
                if (Enum.TryParse(_typeSelector.Text, out FormType type))
                {
                    PurchasesFormType = type;
                }
            };
            // The setter runs first and keeps the header's current text for a null type, so the
            // next line supplies PURCHASE in that case; for Bill both lines give BILL.
            PurchasesFormType = purchasesFormType;
            PurchasesTypeText = purchasesFormType?.ToString().ToUpper() ?? "PURCHASE";
            // In this add order, docking starts from the last control added: the selector takes
            // the far right, the picture sits to its left, and the type header fills the rest.
            _topPanel.Controls.Add(_purchasesType);
            _topPanel.Controls.Add(_pictureEdit);
            _topPanel.Controls.Add(_typeSelector);
            Controls.Add(_topPanel);
            MainSection.Controls.Add(new ExtLabelControl { Text = "Supplier", FontClass = FontClass.Labels, Location = new Point(12, 24) });
            var supplier = new Panel { Location = new Point(90, 16), Size = new Size(300, 28), BackColor = Color.Transparent };
            // The lookup's popup puts the first visible column of the clicked row into its text,
            // which for Supplier is Name.
            supplier.Controls.Add(new BaseEntityComboBox { Dock = DockStyle.Fill, DataSource = new[] { new Supplier { Name = "Supplier 1" }, new Supplier { Name = "Supplier 2" } } });
            MainSection.Controls.Add(supplier);
            MainSection.Controls.Add(new ExtLabelControl { Text = "Date", FontClass = FontClass.Labels, Location = new Point(12, 60) });
            MainSection.Controls.Add(new ExtDateEdit { Location = new Point(90, 54), Width = 140, DateTime = DateTime.Today });
            MainSection.Controls.Add(new ExtLabelControl { Text = "Invoice", FontClass = FontClass.Labels, Location = new Point(240, 60) });
            MainSection.Controls.Add(_supplierInvoice);
            MainSection.Controls.Add(new ExtLabelControl { Text = "Memo", FontClass = FontClass.Labels, Location = new Point(12, 100) });
            MainSection.Controls.Add(new ExtMemoEdit { Location = new Point(90, 94), Size = new Size(380, 44) });
            MainSection.Controls.Add(_payNow);
            MainSection.Controls.Add(new ExtLabelControl { Text = "Job", FontClass = FontClass.Labels, Location = new Point(500, 60) });
            // The job lookup reuses PurchaseLine entries and shows their Item text.
            MainSection.Controls.Add(new ExtGridLookUpEdit
            {
                Location = new Point(560, 54),
                Width = 140,
                Properties = { DisplayMember = "Item", DataSource = new[] { new PurchaseLine { Item = "Job 1", Description = "Job 1" }, new PurchaseLine { Item = "Job 2", Description = "Job 2" } } }
            });
            // The footer sum on Amount shows 6 for the three lines (1 + 2 + 3).
            var view = new ExtGridView { OptionsView = { ShowFooter = true } };
            view.Columns.Add(new GridColumn { FieldName = "Item", Caption = "Item", Width = 120, ColumnEdit = new ExtRepositoryItemButtonEdit() });
            view.Columns.Add(new GridColumn { FieldName = "Description", Caption = "Description", Width = 200 });
            view.Columns.Add(new GridColumn { FieldName = "Date", Caption = "Date", Width = 140, ColumnEdit = new RepositoryItemExtDateEdit() });
            view.Columns.Add(new GridColumn { FieldName = "Amount", Caption = "Amount", Width = 100, SummaryItem = { SummaryType = SummaryItemType.Sum } });
            view.Columns.Add(view.DrillDownColumn);
            MiddleSection.Controls.Add(new GridControl
            {
                Dock = DockStyle.Fill,
                MainView = view,
                DataSource = new[]
                {
                    new PurchaseLine { Item = "Line 1", Description = "Description 1", Amount = 1m, Date = DateTime.Today },
                    new PurchaseLine { Item = "Line 2", Description = "Description 2", Amount = 2m, Date = DateTime.Today },
                    new PurchaseLine { Item = "Line 3", Description = "Description 3", Amount = 3m, Date = DateTime.Today }
                }
            });
            // Added after the grid, so it docks first at the top and the fill-docked grid takes
            // the space below it.
            MiddleSection.Controls.Add(new ExtBandedGridFindControl { Dock = DockStyle.Top });
            BottomSection.Controls.Add(new ExtLabelControl { Text = "Tax", FontClass = FontClass.Labels, Location = new Point(80, 24) });
            BottomSection.Controls.Add(new ExtCalculatorControl { Location = new Point(140, 20), Width = 120, Text = "6" });
        }

        public FormType? PurchasesFormType
        {
            get => _purchasesFormType;
            // A null value keeps the existing header text instead of clearing it.
            set { _purchasesFormType = value; PurchasesTypeText = value?.ToString().ToUpper() ?? PurchasesTypeText; }
        }

        /// <summary>
        /// The button's Left is recomputed as the fixed x of 560 plus the left margin, so a margin
        /// with Left 8 puts it at 568; the other margin sides do not move it here.
        /// </summary>
        public Padding PopeyePayNowMargin { get => _payNow.Margin; set { _payNow.Margin = value; _payNow.Left = 560 + value.Left; } }
        public Padding PurchasesTypePadding { get => _purchasesType.Padding; set => _purchasesType.Padding = value; }
        public Color PrefilledBackColor { get => _supplierInvoice.BackColor; set => _supplierInvoice.BackColor = value; }
        public Color PurchaseTypeBackColor { get => _topPanel.BackColor; set => _topPanel.BackColor = value; }
        public Image PictureEditImage { get => _pictureEdit.Image; set => _pictureEdit.Image = value; }
        public int PictureEditHeight { get => _pictureEdit.Height; set => _pictureEdit.Height = value; }
        public string PurchasesTypeText { get => _purchasesType.Text; set => _purchasesType.Text = value; }
        public Font PurchasesTypeFont { get => _purchasesType.Font; set => _purchasesType.Font = value; }
        /// <summary>
        /// DockStyle.None is stored as Top, so the top panel never leaves docking.
        /// </summary>
        public DockStyle TopPanelDockStyle { get => _topPanel.Dock; set => _topPanel.Dock = value == DockStyle.None ? DockStyle.Top : value; }
        /// <summary>
        /// Sets the stored flag and the selector's visibility together; the getter reports the
        /// flag, not the selector's Visible.
        /// </summary>
        public bool PurchasesFormTypeVisible { get => _purchasesFormTypeVisible; set => _typeSelector.Visible = _purchasesFormTypeVisible = value; }

        public HorzAlignment PurchasesTypeHAlignment
        {
            // Only MiddleLeft reads as Near and only MiddleRight as Far; any other alignment, such
            // as TopLeft, reads as Center.
            get => _purchasesType.TextAlign == ContentAlignment.MiddleLeft ? HorzAlignment.Near : _purchasesType.TextAlign == ContentAlignment.MiddleRight ? HorzAlignment.Far : HorzAlignment.Center;
            // Near and Far map to the middle-left and middle-right alignments; Center, Default or
            // any other value centres the text.
            set => _purchasesType.TextAlign = value == HorzAlignment.Near ? ContentAlignment.MiddleLeft : value == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// A line of the purchase.
        /// </summary>
        public class PurchaseLine
        {
            public string Item { get; set; }
            public string Description { get; set; }
            public decimal Amount { get; set; }
            /// <summary>
            /// Nullable, so a line can leave its date empty.
            /// </summary>
            public DateTime? Date { get; set; }
        }

        /// <summary>
        /// An entry of the supplier lookup.
        /// </summary>
        public class Supplier
        {
            public string Name { get; set; }
        }
    }
}
