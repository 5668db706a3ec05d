/*
 * Modern skin for CommandCentreAccounts. Its setup block shows the connector with a size-2
 * BrandStrong border over a NeutralWeakest background, and it sets no state-dependent rules.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex.UI.Component.Skin.Modern.Form.CommandCentre
{
    public class CommandCentreAccountsModern : BaseComponentSkin<CommandCentreAccounts>
    {
        public CommandCentreAccountsModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CommandCentreAccounts> CreateDescriptor()
        {
            return new StyleDescriptor<CommandCentreAccounts>()
                .Once(p =>
                {
                    // The NZ and payroll skins set the same four connector values.
                    p.ConnectorBorderColor = SkinPalette.BrandStrong;
                    p.ConnectorBorderSize = 2;
                    p.ConnectorVisible = true;
                    p.ConnectorBackgroundColor = SkinPalette.NeutralWeakest;
                    
                });
        }
    }
}
