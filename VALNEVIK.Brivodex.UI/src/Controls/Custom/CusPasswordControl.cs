using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.Custom
{
    /// <summary>
    /// A text edit that hides what is typed.
    /// </summary>
    public class CusPasswordControl : TextEdit, IControlState, IMandatoryInput
    {
        private readonly InputControlState _state;

        public CusPasswordControl()
        {
            MaskBox.UseSystemPasswordChar = true;
            _state = new InputControlState(this);
        }

        public event EventHandler CurrentStateChanged { add => _state.Changed += value; remove => _state.Changed -= value; }
        public ControlState CurrentState => _state.Current;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }
    }
}
