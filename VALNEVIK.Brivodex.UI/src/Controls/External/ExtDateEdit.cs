/*
 * Extends the DevExpress date edit with a tracked control state, mandatory and pre-filled flags,
 * and its own popup form, which is given this edit when created.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A date edit whose drop-down is the product date popup; its state follows the edit.
    /// </summary>
    public class ExtDateEdit : DateEdit, IControlState, IMandatoryInput
    {
        private readonly InputControlState _state;

        public ExtDateEdit()
        {
            _state = new InputControlState(this);
        }

        /// <summary>
        /// Handlers are added to and removed from the state object's Changed event directly, so
        /// this control raises nothing itself.
        /// </summary>
        public event EventHandler CurrentStateChanged { add => _state.Changed += value; remove => _state.Changed -= value; }
        public ControlState CurrentState => _state.Current;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }

        protected override PopupBaseForm CreatePopupForm() => new ExtPopupDateEditForm(this);
    }
}
