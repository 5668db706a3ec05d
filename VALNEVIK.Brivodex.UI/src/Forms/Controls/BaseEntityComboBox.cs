using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;

namespace VALNEVIK.Brivodex.UI.Forms.Controls
{
    /// <summary>
    /// A lookup of an entity (a card, an account...): a drill-down button, then the entity's name with its buttons;
    /// the lookup action button opens the list popup. Its state is Normal, Hover, or Active while the popup is open.
    /// </summary>
    public class BaseEntityComboBox : UserControl, IControlState
    {
        private readonly Panel _mainPanel = new Panel { Dock = DockStyle.Top, Height = 24 };
        private readonly ButtonEdit _edit = new ButtonEdit { Dock = DockStyle.Fill };
        private Form _popup;
        private ControlState _currentState = ControlState.Normal;
        private Image _drilldownEnabledIcon, _drilldownDisabledIcon;

        public BaseEntityComboBox()
        {
            Size = new Size(260, 24);
            DrillDownButton.Dock = DockStyle.Left;
            _edit.Properties.Buttons.Clear();
            _edit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.DropDown));
            _edit.ButtonClick += (s, button) =>
            {
                if (LookupActionButtonIndex < _edit.Properties.Buttons.Count && _edit.Properties.Buttons[LookupActionButtonIndex] == button)
                {
                    ShowPopup();
                }
            };
            _edit.MouseEnter += (s, e) => SetState(_popup != null ? ControlState.Active : ControlState.Hover);
            _edit.MouseLeave += (s, e) => SetState(_popup != null ? ControlState.Active : ControlState.Normal);
            DrillDownButton.EnabledChanged += (s, e) => DrillDownButton.Image = DrillDownButton.Enabled ? _drilldownEnabledIcon : _drilldownDisabledIcon;
            _mainPanel.Controls.Add(_edit);
            _mainPanel.Controls.Add(DrillDownButton);
            Controls.Add(_mainPanel);
        }

        public event EventHandler CurrentStateChanged;

        /// <summary>
        /// Raised once the list popup is shown.
        /// </summary>
        public event EventHandler Popup;
        public Form PopupForm => _popup;
        public ControlState CurrentState => _currentState;
        public SimpleButton DrillDownButton { get; } = new SimpleButton { Text = ">", Width = 24 };
        public int MainPanelHeight { get => _mainPanel.Height; set { _mainPanel.Height = value; Height = value; } }
        public int LookupActionButtonIndex { get; set; }
        public int PopupMinimumWidth { get; set; } = 300;

        /// <summary>
        /// The entries the list popup shows; a click on one puts the value of its first column into the lookup.
        /// </summary>
        public object DataSource { get; set; }

        public Image DrilldownEnabledIcon
        {
            get => _drilldownEnabledIcon;
            set { _drilldownEnabledIcon = value; if (DrillDownButton.Enabled) DrillDownButton.Image = value; }
        }

        public Image DrilldownDisabledIcon
        {
            get => _drilldownDisabledIcon;
            set { _drilldownDisabledIcon = value; if (!DrillDownButton.Enabled) DrillDownButton.Image = value; }
        }

        private void SetState(ControlState state)
        {
            _currentState = state;
            CurrentStateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Opens the list popup of the entries under the lookup, at least PopupMinimumWidth wide.
        /// </summary>
        public void ShowPopup()
        {
            var popup = new BasePopup { Dock = DockStyle.Fill };
            var view = new ExtGridView();
            var list = new GridControl { Dock = DockStyle.Fill, MainView = view, DataSource = DataSource };
            list.RowClick += (s, row) =>
            {
                _edit.Text = view.GetRowCellValue(view.FocusedRowHandle, view.VisibleColumns[0])?.ToString();
                _popup.Close();
            };
            popup.Content.Controls.Add(list);
            _popup = new Form { FormBorderStyle = FormBorderStyle.None, ShowInTaskbar = false, StartPosition = FormStartPosition.Manual };
            _popup.Size = new Size(Math.Max(PopupMinimumWidth, Width), popup.Height);
            _popup.Location = PointToScreen(new Point(0, Height));
            _popup.Controls.Add(popup);
            _popup.Deactivate += (s, e) => _popup?.Close();
            _popup.FormClosed += (s, e) => { _popup = null; SetState(ControlState.Normal); };
            SetState(ControlState.Active);
            _popup.Show(FindForm());
            Popup?.Invoke(this, EventArgs.Empty);
        }
    }
}
