/*
 * Sets a tile's fixed colours once: separate background colours for default, hover, pressed and
 * disabled, and separate enabled and disabled colours for the launch button.
 */
using VALNEVIK.Brivodex.UI.Controls.Widgets;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class TileModern : BaseComponentSkin<Tile>
    {
        public TileModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<Tile> CreateDescriptor() => new StyleDescriptor<Tile>()
            .Once(c =>
            {
                c.HoverBackColor = SkinPalette.NeutralWeaker;
                c.DefaultBackgroundColor = SkinPalette.White;
                c.PressedBackColor = SkinPalette.NeutralWeak;

                // The launch button glyph is stored as an icon-font character string.
                c.LaunchButtonIcon = "\uf582";

                c.LaunchButtonColor = SkinPalette.BrandStrong;
                c.LaunchButtonDisabledColour = SkinPalette.BrandStrongDisabled;
                c.BackgroundDisabledColour = SkinPalette.NeutralWeak;
            });

    }
}
