/*
 * Styles ExtPanelControl only when its PanelClass is StandardPanel, giving it a NeutralWeaker
 * background and a new Border constructed with 6. Panels of any other class are left unchanged by
 * this descriptor.
 */
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Enums;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtPanelControlModern : BaseComponentSkin<ExtPanelControl>
    {
        public ExtPanelControlModern(ISkinManager skinManager) : base(skinManager) {}

        protected override IStyleDescriptor<ExtPanelControl> CreateDescriptor()
        {
            return new StyleDescriptor<ExtPanelControl>().When(
                p => p.PanelClass == PanelClass.StandardPanel,
                c =>
                {
                    c.BackColor = SkinPalette.NeutralWeaker;

                    c.Border = new Border(6);
                });
           
        }
    }
}
