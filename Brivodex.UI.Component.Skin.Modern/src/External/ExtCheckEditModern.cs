/*
 * Modern skin for check edits only turns off AutoHeight on the editor properties, so the control
 * keeps the height it is given; this skin sets no colors or fonts.
 */
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtCheckEditModern : BaseComponentSkin<ExtCheckEdit>
    {
        public ExtCheckEditModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<ExtCheckEdit> CreateDescriptor()
        {
            return new StyleDescriptor<ExtCheckEdit>()
                .Once(_ =>
                {
                    _.Properties.AutoHeight = false;
                });
        }
    }
}
