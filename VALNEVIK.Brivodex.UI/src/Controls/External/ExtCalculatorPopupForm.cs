using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.ViewInfo;
using System.Drawing;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The calculator popup: its keys are product buttons laid out by key size, the gap between keys and the margin
    /// (DeltaSize) around them.
    /// </summary>
    public class ExtCalculatorPopupForm : PopupCalcEditForm
    {
        private int _deltaSize = 2;
        private Size _buttonSize = new Size(36, 24);
        private int _buttonIndent = 2;

        public ExtCalculatorPopupForm(CalcEdit ownerEdit)
            : base(ownerEdit)
        {
        }

        public int DeltaSize { get => _deltaSize; set { _deltaSize = value; LayoutButtons(); } }
        public Size ButtonSize { get => _buttonSize; set { _buttonSize = value; LayoutButtons(); } }
        public int ButtonIndent { get => _buttonIndent; set { _buttonIndent = value; LayoutButtons(); } }

        protected override SimpleButton CreateButton(CalcButtonType type) => new ExtCalculatorButton(type) { Text = Caption(type) };
        protected override void LayoutButtons() => LayoutButtons(_buttonSize, _buttonIndent, _deltaSize);
    }
}
