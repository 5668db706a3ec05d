using System;

namespace VALNEVIK.Brivodex.UI.Framework.Skin
{
    /// <summary>
    /// Holds the current skin, its palette and fonts, and applies its component skins.
    /// </summary>
    public interface ISkinManager
    {
        BrivodexSkin CurrentSkin { get; }
        ISkinPalette SkinPalette { get; }
        ISkinFont SkinFont { get; }
        ToolLayoutIcons ToolLayoutIcons { get; }

        /// <summary>
        /// Applies the skins of the component's type and its base types; without event args also to everything
        /// the component holds.
        /// </summary>
        void ApplySkin(object component, EventArgs e = null);
    }
}
