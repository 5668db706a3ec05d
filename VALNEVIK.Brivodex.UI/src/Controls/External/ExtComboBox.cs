/*
 * Drop-down list edit that reports an input state and the mandatory and pre-filled flags. An
 * InputControlState built over this control holds the current state, and CurrentStateChanged
 * handlers attach straight to that object's Changed event.
 */
using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A drop-down list edit; its state follows the edit.
    /// </summary>
    public class ExtComboBox : ComboBoxEdit, IControlState, IMandatoryInput
    {
        private readonly InputControlState _state;

        public ExtComboBox()
        {
            _state = new InputControlState(this);
        }

        public event EventHandler CurrentStateChanged { add => _state.Changed += value; remove => _state.Changed -= value; }
        public ControlState CurrentState => _state.Current;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }
    }
}
