using System;
using System.Drawing;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.External.Button;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// A command-centre button: its text is painted in MouseEnterForeColor while the mouse is over it and in
    /// MouseLeaveForeColor otherwise; SetUpVisualStyle, when given, styles it as its handle is created.
    /// </summary>
    public class StaCommandCentre : SimpleButton, IButtonClass
    {
        public ButtonClass ButtonClass { get; set; } = ButtonClass.CommandCentreSecondary;
        public Action<StaCommandCentre> SetUpVisualStyle { get; set; }
        public Color MouseEnterForeColor { get; set; } = SystemColors.HotTrack;
        public Color MouseLeaveForeColor { get; set; } = SystemColors.ControlText;

        protected override Color PaintForeColor => IsHot ? MouseEnterForeColor : MouseLeaveForeColor;

        protected override void OnCreateControl()
        {
            SetUpVisualStyle?.Invoke(this);
            base.OnCreateControl();
        }
    }
}
