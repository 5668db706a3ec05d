/*
 * Modern skin for CommandCentreAccounts_NZ. Its setup block applies the same connector styling as
 * the accounts skin, a NeutralWeakest background and a BrandStrong border of size 2, and makes the
 * connector visible.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex.UI.Component.Skin.Modern.Form.CommandCentre
{
    public class CommandCentreAccounts_NZModern : BaseComponentSkin<CommandCentreAccounts_NZ>
    {
        public CommandCentreAccounts_NZModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CommandCentreAccounts_NZ> CreateDescriptor()
        {
            return new StyleDescriptor<CommandCentreAccounts_NZ>()
                .Once(p =>
                {
                    p.ConnectorBackgroundColor = SkinPalette.NeutralWeakest;
                    p.ConnectorBorderColor = SkinPalette.BrandStrong;
                    p.ConnectorBorderSize = 2;
                    // The descriptor has no When rules, so nothing here varies these values by
                    // control state.
                    p.ConnectorVisible = true;
                   
                });
        }
    }
}
