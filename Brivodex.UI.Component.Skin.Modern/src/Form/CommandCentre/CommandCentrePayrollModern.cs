/*
 * Modern skin for CommandCentrePayroll that makes the connector visible with a size-2 BrandStrong
 * border on a NeutralWeakest background. These are the same values as the two accounts skins, and
 * the skin adds no state-dependent rules.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex.UI.Component.Skin.Modern.Form.CommandCentre
{
    public class CommandCentrePayrollModern : BaseComponentSkin<CommandCentrePayroll>
    {
        public CommandCentrePayrollModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CommandCentrePayroll> CreateDescriptor()
        {
            return new StyleDescriptor<CommandCentrePayroll>()
                .Once(p =>
                {
                    p.ConnectorBorderColor = SkinPalette.BrandStrong;
                    p.ConnectorBackgroundColor = SkinPalette.NeutralWeakest;

                    p.ConnectorBorderSize = 2;
                    p.ConnectorVisible = true;
                });
        }
    }
}
