/*
 * Sets the tile panel's back colour once to NeutralWeakest, the same shade the status strip and
 * the drop-down menu use.
 */
using VALNEVIK.Brivodex.UI.Controls.Widgets;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class TilePanelModern : BaseComponentSkin<TilePanel>
    {
        public TilePanelModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<TilePanel> CreateDescriptor() =>
            new StyleDescriptor<TilePanel>()
               .Once(c =>
               {
                   c.BackColor = SkinPalette.NeutralWeakest;
               });
    }
}
