/*
 * Sets a ControlMargin of 8 on StaFlowLayoutPanel controls through a single Once block.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class StaFlowLayoutPanelModern : BaseComponentSkin<StaFlowLayoutPanel>
    {
        public StaFlowLayoutPanelModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<StaFlowLayoutPanel> CreateDescriptor()
        {
            // This margin is a literal here, not one of the shared Variables constants.
            return new StyleDescriptor<StaFlowLayoutPanel>().Once(c => { c.ControlMargin = 8; });
        }
    }
}
