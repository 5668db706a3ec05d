/*
 * Calculator key that keeps which key it is, fixed at construction, and reports a button class for
 * styling, Secondary unless set otherwise.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using VALNEVIK.Brivodex.UI.Controls.External.Button;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A key of the calculator.
    /// </summary>
    public class ExtCalculatorButton : SimpleButton, IButtonClass
    {
        public ExtCalculatorButton(CalcButtonType buttonType)
        {
            ButtonType = buttonType;
        }

        public ButtonClass ButtonClass { get; set; } = ButtonClass.Secondary;
        public CalcButtonType ButtonType { get; }
    }
}
