using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;

namespace VALNEVIK.Brivodex.UI.Controls.Utilities
{
    /// <summary>
    /// The state of a text input, kept once for the inputs: it follows the edit (see
    /// <see cref="InputControlStateHelper.TrackState"/>) while <c>tracked</c> allows, and each change is announced.
    /// </summary>
    public class InputControlState
    {
        public InputControlState(TextEdit edit, Func<bool> tracked = null)
        {
            InputControlStateHelper.TrackState(edit, state =>
            {
                if (Current == state || tracked?.Invoke() == false)
                {
                    return;
                }
                Current = state;
                Changed?.Invoke(edit, EventArgs.Empty);
            });
        }

        public ControlState Current { get; private set; }
        public event EventHandler Changed;
    }
}
