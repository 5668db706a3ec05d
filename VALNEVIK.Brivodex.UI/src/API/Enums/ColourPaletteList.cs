namespace VALNEVIK.Brivodex.UI.API.Enums
{
    /// <summary>
    /// The colour palettes of form sections.
    /// </summary>
    public enum ColourPaletteList
    {
        Grey,
        Blue
    }
}
