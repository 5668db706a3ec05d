namespace VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States
{
    /// <summary>
    /// The visual state of a control; each control family uses the states that fit it.
    /// </summary>
    public enum ControlState
    {
        Default,
        Normal,
        Hover,
        MouseHover,
        MouseDown,
        Focus,
        Input,
        Error,
        ReadOnly,
        Disabled,
        Active,
        Pressed
    }
}
