namespace VALNEVIK.Brivodex.UI.Controls.Custom.Validation
{
    /// <summary>
    /// What a validation tip tells about a control.
    /// </summary>
    public class ControlInfo
    {
        public string Header { get; set; }
        public string Message { get; set; }
        public SpecialColour SpecialColour { get; set; }
    }
}
