namespace VALNEVIK.Brivodex.UI.Forms.BaseForms
{
    /// <summary>
    /// Settings of a view's frame.
    /// </summary>
    public class FormProperties
    {
        public bool ShowFormHeaderPanel { get; set; } = true;
    }
}
