namespace VALNEVIK.Brivodex.UI.Controls.External.Button
{
    /// <summary>
    /// A button styled by its class.
    /// </summary>
    public interface IButtonClass
    {
        ButtonClass ButtonClass { get; }
    }
}
