/*
 * Calculator amount edit that reports an input state and the mandatory and pre-filled flags. The
 * state object built in the constructor holds the current state, and the CurrentStateChanged
 * accessors add and remove handlers on its Changed event directly. Opening the drop-down creates
 * the product calculator popup bound to this edit.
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
    /// An amount edit whose drop-down is the calculator.
    /// </summary>
    public class ExtCalculatorControl : CalcEdit, IControlState, IMandatoryInput
    {
        private readonly InputControlState _state;

        public ExtCalculatorControl()
        {
            _state = new InputControlState(this);
        }

        public event EventHandler CurrentStateChanged { add => _state.Changed += value; remove => _state.Changed -= value; }
        public ControlState CurrentState => _state.Current;
        public bool IsMandatory { get; set; }
        public bool IsPreFilled { get; set; }

        protected override PopupBaseForm CreatePopupForm() => new ExtCalculatorPopupForm(this);
    }
}
