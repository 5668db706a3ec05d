namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// Holds the current skin, its palette and fonts.
    /// </summary>
    public interface ISkinManager
    {
        BrivodexSkin CurrentSkin { get; }
        ISkinPalette SkinPalette { get; }
        ISkinFont SkinFont { get; }
        ToolLayoutIcons ToolLayoutIcons { get; }
    }
}
