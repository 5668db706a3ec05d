using System;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;

namespace VALNEVIK.Brivodex.UI.Controls.StyleBehaviors
{
    /// <summary>
    /// A control that is styled by its current state.
    /// </summary>
    public interface IControlState
    {
        ControlState CurrentState { get; }

        /// <summary>
        /// Raised when the state changes, so that the control is styled again.
        /// </summary>
        event EventHandler CurrentStateChanged;
    }
}
