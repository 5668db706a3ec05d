using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.External.Button;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// A push button whose look the skin picks by its button class.
    /// </summary>
    public class ExtSimpleButton : SimpleButton, IButtonClass
    {
        public ButtonClass ButtonClass { get; set; }

        /// <summary>
        /// Where the caption sits.
        /// </summary>
        public ContentAlignment TextAlign
        {
            set
            {
                var name = value.ToString();
                Appearance.TextOptions.HAlignment = name.EndsWith("Left") ? HorzAlignment.Near : name.EndsWith("Right") ? HorzAlignment.Far : HorzAlignment.Center;
                Appearance.TextOptions.VAlignment = name.StartsWith("Top") ? VertAlignment.Top : name.StartsWith("Bottom") ? VertAlignment.Bottom : VertAlignment.Center;
            }
        }
    }
}
