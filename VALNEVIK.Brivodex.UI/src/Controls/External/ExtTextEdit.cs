using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    public class ExtTextEdit : TextEdit, IControlState, IMandatoryInput
    {
        private ControlState _currentState;

        public ExtTextEdit()
        {
            InputControlStateHelper.TrackState(this, s => CurrentState = s);
        }

        public event EventHandler CurrentStateChanged;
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
