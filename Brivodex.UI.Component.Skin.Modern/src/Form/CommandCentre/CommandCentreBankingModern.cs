/*
 * Modern skin for CommandCentreBanking that only hides the cloud icon. The purchases skin does the
 * same, and neither sets any other property or any state-dependent rule.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;

namespace Brivodex.UI.Component.Skin.Modern.Form.CommandCentre
{
    public class CommandCentreBankingModern : BaseComponentSkin<CommandCentreBanking>
    {
        public CommandCentreBankingModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CommandCentreBanking> CreateDescriptor()
        {
            return new StyleDescriptor<CommandCentreBanking>()
                .Once(p =>
                {
                    p.CloudIconVisible = false;

                });
        }
    }
}
