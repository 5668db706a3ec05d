/*
 * Supplies the modern skin for the banded-grid find control by building a style descriptor and
 * passing all of its styling to the shared FindControlComponent extension, along with the skin
 * palette and font.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtBandedGridFindControlModern : BaseComponentSkin<ExtBandedGridFindControl>
    {
        public ExtBandedGridFindControlModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtBandedGridFindControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtBandedGridFindControl>()
                .FindControlComponent(SkinPalette, SkinFont);
        }
    }
}
