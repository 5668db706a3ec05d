using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.Controls.Custom.Buttons;

namespace VALNEVIK.Brivodex.UI.Forms.BaseForms
{
    /// <summary>
    /// The frame of a business view: a header panel with the view's title (while FormProperties shows it) above the
    /// view's content.
    /// </summary>
    public class BaseViewContainer : XtraForm
    {
        private readonly Label _header = new Label { Dock = DockStyle.Top, Height = 40, Padding = new Padding(12, 0, 0, 0), TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.ControlDark, ForeColor = Color.White };

        public BaseViewContainer()
        {
            Size = new Size(900, 600);
            var help = new IconButton { Text = "?", Dock = DockStyle.Right, Width = 40 };
            help.Click += (s, e) => MessageBox.Show(this, "Help for " + Text, Text);
            _header.Controls.Add(help);
            Controls.Add(_header);
        }

        public FormProperties FormProperties { get; } = new FormProperties();

        /// <summary>
        /// Keeps the header above everything docked at the top.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != _header)
            {
                _header.SendToBack();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _header.Text = Text;
            base.OnTextChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            _header.Visible = FormProperties.ShowFormHeaderPanel;
            base.OnLayout(levent);
        }
    }
}
