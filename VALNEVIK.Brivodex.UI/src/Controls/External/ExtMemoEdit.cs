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
        private ControlState _currentState;

        public ExtMemoEdit()
        {
            InputControlStateHelper.TrackState(this, s => { if (!CustomStylesEnabled) CurrentState = s; });
        }

        public event EventHandler CurrentStateChanged;
        public bool CustomStylesEnabled { get; set; } = true;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }

        public ControlState CurrentState
        {
            get => _currentState;
            set
            {
                if (_currentState == value)
                    return;
                _currentState = value;
                CurrentStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
