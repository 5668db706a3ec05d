/*
 * Modern skin for the ReceiveMoney form: its descriptor's setup block sets a white form background
 * and a WarningWeakest ReceiveMoneyIntBackColor, and hides the form header panel.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.Banking;

namespace Brivodex.UI.Component.Skin.Modern.Form.Banking
{
    public class ReceiveMoneyModern : BaseComponentSkin<ReceiveMoney>
    {
        public ReceiveMoneyModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ReceiveMoney> CreateDescriptor()
        {
            return new StyleDescriptor<ReceiveMoney>()
                .Once(p =>
                {
                    p.BackColor = SkinPalette.White;

                    p.ReceiveMoneyIntBackColor = SkinPalette.WarningWeakest;
                    p.FormProperties.ShowFormHeaderPanel = false;
                });
        }
    }
}
