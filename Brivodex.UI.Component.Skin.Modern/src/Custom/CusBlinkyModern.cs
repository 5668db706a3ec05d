/*
 * Sizes the blinky tip window once and registers UpdateLookAndFeel as the control's callback,
 * which assigns the three severity icons and the icon width.
 */
using System.Drawing;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Custom.Validation;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.Properties;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CusBlinkyModern : BaseComponentSkin<CusBlinky>
    {
        public CusBlinkyModern(ISkinManager skinManager) : base(skinManager) { }

        protected override IStyleDescriptor<CusBlinky> CreateDescriptor() => new StyleDescriptor<CusBlinky>()
            .Once(c =>
            {
                c.TipWindow.Width = Variables.DefaultBlinkyTipFormWith;
                c.UpdateLookAndFeel = UpdateLookAndFeel;
            });

        private void UpdateLookAndFeel(CusBlinky sender)
        {
            sender.WarningIcon = Resources.hux_warning_20x20;
            sender.InformationIcon = Resources.hux_info_20x20;
            sender.ErrorIcon = Resources.hux_error_20x20;
            // Uses the same DefaultIconButtonSize as the tip form's close button, so the icon and
            // the close button share one width.
            sender.IconWidth = Variables.DefaultIconButtonSize.Width;
        }
    }
}
