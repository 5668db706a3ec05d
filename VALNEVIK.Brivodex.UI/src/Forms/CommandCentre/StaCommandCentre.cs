using System;
using System.Drawing;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.External.Button;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// A command-centre button: its text takes MouseEnterForeColor while the mouse is over it and MouseLeaveForeColor
    /// otherwise; SetUpVisualStyle, when given, styles it before it paints.
    /// </summary>
    public class StaCommandCentre : SimpleButton, IButtonClass
    {
        public ButtonClass ButtonClass { get; set; } = ButtonClass.CommandCentreSecondary;
        public Action<StaCommandCentre> SetUpVisualStyle { get; set; }
        public Color MouseEnterForeColor { get; set; } = SystemColors.HotTrack;
        public Color MouseLeaveForeColor { get; set; } = SystemColors.ControlText;

        protected override void OnCreateControl()
        {
            SetUpVisualStyle?.Invoke(this);
            ForeColor = MouseLeaveForeColor;
            base.OnCreateControl();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ForeColor = MouseEnterForeColor;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ForeColor = MouseLeaveForeColor;
        }
    }
}
