using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A memo edit; with custom styles enabled it keeps the colours its owner gives it and tracks no state.
    /// </summary>
    public class ExtMemoEdit : MemoEdit, IControlState, IMandatoryInput
    {
        private readonly InputControlState _state;

        public ExtMemoEdit()
        {
            _state = new InputControlState(this, () => !CustomStylesEnabled);
        }

        public event EventHandler CurrentStateChanged { add => _state.Changed += value; remove => _state.Changed -= value; }
        public ControlState CurrentState => _state.Current;
        public bool CustomStylesEnabled { get; set; } = true;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }
    }
}
