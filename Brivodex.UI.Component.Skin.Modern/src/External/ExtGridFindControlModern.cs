/*
 * Gives ExtGridFindControl its modern look by passing a new descriptor, with the palette and
 * fonts, to the shared FindControlComponent extension; nothing specific to this control is added
 * here.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using Brivodex.UI.Component.Skin.Modern.Extensions;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtGridFindControlModern : BaseComponentSkin<ExtGridFindControl>
    {
        public ExtGridFindControlModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtGridFindControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtGridFindControl>().FindControlComponent(SkinPalette, SkinFont);
        }
    }
}
