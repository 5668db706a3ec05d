namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The icons drawn from the icon font.
    /// </summary>
    public enum IconType
    {
        None,
        ContainerDemo,
        ChevronDown,
        Dashboard,
        New,
        Open,
        Print,
        Help
    }
}
