/*
 * Modern skin for CommandCentrePurchases. Its only effect is hiding the cloud icon, matching the
 * banking skin, and it adds no state-dependent rules.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex.UI.Component.Skin.Modern.Form.CommandCentre
{
    public class CommandCentrePurchasesModern : BaseComponentSkin<CommandCentrePurchases>
    {
        public CommandCentrePurchasesModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CommandCentrePurchases> CreateDescriptor()
        {
            return new StyleDescriptor<CommandCentrePurchases>()
	            .Once(p =>
	            {
	                p.CloudIconVisible = false;
	            });
        }
    }
}
