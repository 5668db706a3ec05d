/*
 * Shows a small indicator of IconWidth square beside an input for a validation message.
 * ShowMessage stores the severity and info, lets the owner's UpdateLookAndFeel callback restyle
 * the control, resizes it and makes it visible. Painting then draws the severity's icon or a
 * coloured dot, and hovering opens the tip window with the stored info. The callback also runs
 * whenever the control becomes visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Controls.Custom.Validation
{
    /// <summary>
    /// The validation indicator beside an input: the icon of the message's severity; its tip window opens on hover.
    /// </summary>
    public class CusBlinky : Control
    {
        private ControlInfo _info;
        private string _severity;

        public CusBlinky()
        {
            Size = new Size(IconWidth, IconWidth);
            Visible = false;
            // The transparent BackColor set next is only accepted once
            // SupportsTransparentBackColor is on, so this style call must come first.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        public BlinkyTipForm TipWindow { get; } = new BlinkyTipForm();

        /// <summary>
        /// Called each time the indicator refreshes its look.
        /// </summary>
        public Action<CusBlinky> UpdateLookAndFeel { get; set; }
        public Image WarningIcon { get; set; }
        public Image InformationIcon { get; set; }
        public Image ErrorIcon { get; set; }
        public int IconWidth { get; set; } = 16;

        /// <summary>
        /// Shows the indicator for a message of the given severity ("Warning", "Information" or "Error").
        /// </summary>
        public void ShowMessage(string severity, ControlInfo info)
        {
            _severity = severity;
            _info = info;
            UpdateLookAndFeel?.Invoke(this);
            // Set after the callback runs, so a callback that changes IconWidth still gets a
            // matching size.
            Size = new Size(IconWidth, IconWidth);
            Visible = true;
            Invalidate();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                UpdateLookAndFeel?.Invoke(this);
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Any severity other than "Warning" or "Information", including null before the first
            // message, falls back to the error icon.
            var icon = _severity == "Warning" ? WarningIcon : _severity == "Information" ? InformationIcon : ErrorIcon;
            if (icon != null)
            {
                e.Graphics.DrawImage(icon, 0, 0, IconWidth, IconWidth);
            }
            else
            {
                // With no icon a filled circle in the severity's colour is drawn; the minus one
                // keeps its edge inside the control's bounds.
                e.Graphics.FillEllipse(_severity == "Warning" ? Brushes.Goldenrod : _severity == "Information" ? Brushes.SteelBlue : Brushes.Firebrick, 0, 0, IconWidth - 1, IconWidth - 1);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (_info != null)
            {
                TipWindow.ShowTip(this, _info, _severity);
            }
        }
    }
}
