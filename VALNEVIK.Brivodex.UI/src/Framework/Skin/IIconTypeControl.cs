namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// A control that shows an icon of the icon font.
    /// </summary>
    public interface IIconTypeControl
    {
        IconType IconType { get; }
    }
}
