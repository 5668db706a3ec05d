namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// Icon-font glyphs of the tool layouts.
    /// </summary>
    public class ToolLayoutIcons
    {
        public string SearchIcon { get; } = "\u2315";
    }
}
