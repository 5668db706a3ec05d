/*
 * Holds shared sizing values that the modern component skins read, such as heights, radii, indents
 * and fixed sizes. For example, DefaultRoundSectionBorderRadius sets the rounded tool strip
 * backgrounds, and DefaultButtonHeight sets the command centre button height.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin
{
    public static class Variables
    {
        public const int DefaultToolStripTextHeight = 16;
        public const int DefaultTextEditHeight = 32;
        public const int DefaultButtonHeight = 32;
        public const int DefaultTableHeaderMultilineHeight = 24;
        public const int DefaultTableRowHeight = 24;
        public const int DefaultGridLookUpEditHeight = 24;
        public const int DefaultTableDrilldownSize = 24;
        public const int DefaultPopupBottomPanelHeight = 40;
        public const int DefaultBlinkyTipFormWith = 260;

        public const int CalendarButtonBorderRadius = 4;

        public const int DefaultCalculatorPopupFormDeltaSize = 6;

        public const int DefaultCalculatorButtonIndent = 4;

        public const int DefaultRoundSectionBorderRadius = 4;

        /// <summary>
        /// Size and Padding are structs, so these values cannot be const and are declared as static
        /// fields instead.
        /// </summary>
        public static Size DefaultIconButtonSize = new Size(20, 20);

        /// <summary>
        /// Padding takes left, top, right, bottom: 6 pixels on each side and 2 above and below.
        /// </summary>
        public static Padding DefaultTextEditMaskBoxPadding = new Padding(6, 2, 6, 2);
        public static Size DefaultCalculatorButtonSize = new Size(44, 32);
        public static Size HelpButtonSize = new Size(102, 34);

        public const int LineWidth = 2;

        public const int NavigationItemImageHeight = 64;
    }
   
}
