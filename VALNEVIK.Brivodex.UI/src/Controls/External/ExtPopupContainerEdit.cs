/*
 * Popup container edit that reports an input state and the mandatory and pre-filled flags. The
 * InputControlState made in the constructor holds the current state, and CurrentStateChanged
 * handlers are added to and removed from its Changed event directly.
 */
using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// An edit whose drop-down holds other controls; its state follows the edit.
    /// </summary>
    public class ExtPopupContainerEdit : PopupContainerEdit, IControlState, IMandatoryInput
    {
        private readonly InputControlState _state;

        public ExtPopupContainerEdit()
        {
            _state = new InputControlState(this);
        }

        public event EventHandler CurrentStateChanged { add => _state.Changed += value; remove => _state.Changed -= value; }
        public ControlState CurrentState => _state.Current;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }
    }
}
