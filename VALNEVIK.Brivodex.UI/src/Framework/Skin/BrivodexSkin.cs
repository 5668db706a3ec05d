namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// The skins of the program; a skin's components are in the assembly Brivodex.UI.Component.Skin.NAME.
    /// </summary>
    public enum BrivodexSkin
    {
        Modern,
        Metropolis
    }
}
