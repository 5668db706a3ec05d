/*
 * Styles the calculator popup form. Its setup block applies the default delta size, button size
 * and indent from Variables and a NeutralWeakest background. It then sorts each calculator button
 * that is a direct child of the form into a class through SetClass. Buttons inside nested
 * containers are not visited, because Controls holds only direct children.
 */
using System.Linq;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtCalculatorPopupFormModern : BaseComponentSkin<ExtCalculatorPopupForm>
    {
        public ExtCalculatorPopupFormModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtCalculatorPopupForm> CreateDescriptor()
        {
            return new StyleDescriptor<ExtCalculatorPopupForm>()
                .Once(_ =>
                {
                    _.DeltaSize = Variables.DefaultCalculatorPopupFormDeltaSize;
                    _.ButtonSize = Variables.DefaultCalculatorButtonSize;
                    _.ButtonIndent = Variables.DefaultCalculatorButtonIndent;
                    _.BackColor = SkinPalette.NeutralWeakest;
                    // ToList copies the filtered buttons before ForEach runs SetClass on each one.
                    _.Controls.OfType<ExtCalculatorButton>().ToList().ForEach(SetClass);
                });
        }

        private void SetClass(ExtCalculatorButton p)
        {
            // Button types are matched by raw enum number. The thirteen listed values become
            // Primary. Value 27 also becomes Primary but is disabled as well. Any other value
            // falls to Secondary, so a button whose type is not listed still gets a class.
            switch (p.ButtonType)
            {
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)0:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)1:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)2:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)3:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)16:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)17:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)18:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)19:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)20:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)23:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)24:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)25:
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)26:
                    p.ButtonClass = ButtonClass.Primary;
                    break;
                case (DevExpress.XtraEditors.ViewInfo.CalcButtonType)27:
                    p.ButtonClass = ButtonClass.Primary;
                    p.Enabled = false;
                    break;
                default:
                    p.ButtonClass = ButtonClass.Secondary;
                    break;
            }
        }
    }
}
