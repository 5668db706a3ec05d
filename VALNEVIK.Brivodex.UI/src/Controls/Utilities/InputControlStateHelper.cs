using System;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;

namespace VALNEVIK.Brivodex.UI.Controls.Utilities
{
    /// <summary>
    /// The states of the text inputs.
    /// </summary>
    public static class InputControlStateHelper
    {
        public static bool IsMandatoryOrPreFilled(TextEdit edit)
        {
            return edit is IMandatoryInput input && (input.IsMandatory || input.IsPreFilled);
        }

        public static bool IsInputReadonly(this TextEdit edit)
        {
            return edit.Properties.ReadOnly;
        }

        /// <summary>
        /// Keeps an input's state in step with it: Disabled, ReadOnly, Input once typed into while focused, Focus,
        /// Hover, else Default. Focus is followed from Enter and Leave (under Mono ContainsFocus is still true
        /// during Leave and not yet true during Enter).
        /// </summary>
        public static void TrackState(TextEdit edit, Action<ControlState> setState)
        {
            bool hover = false, focused = false, typed = false;
            void Update() => setState(!edit.Enabled ? ControlState.Disabled
                : edit.IsInputReadonly() ? ControlState.ReadOnly
                : focused ? (typed ? ControlState.Input : ControlState.Focus)
                : hover ? ControlState.Hover : ControlState.Default);
            edit.MouseEnter += (s, e) => { hover = true; Update(); };
            edit.MouseLeave += (s, e) => { hover = false; Update(); };
            edit.Enter += (s, e) => { focused = true; typed = false; Update(); };
            edit.Leave += (s, e) => { focused = false; Update(); };
            edit.EditValueChanged += (s, e) => { typed = focused; Update(); };
            edit.EnabledChanged += (s, e) => Update();
            edit.Properties.PropertiesChanged += (s, e) => Update();
        }
    }
}
