using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;

namespace VALNEVIK.Brivodex.UI.Forms.CommandCentre
{
    /// <summary>
    /// The page of one command-centre tab: its tasks as buttons joined by connector arrows, inside a connector box
    /// when the connector is shown, and the cloud icon at the top right when it is shown.
    /// </summary>
    public class CommandCentreTab : XtraUserControl
    {
        private readonly FlowLayoutPanel _flow = new FlowLayoutPanel { AutoSize = true, WrapContents = false, BackColor = Color.Transparent };
        private readonly ExtPictureIcon _cloudIcon = new ExtPictureIcon { PictureKind = PictureKind.Cloud, Visible = false, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private bool _connectorVisible;
        private bool _cloudIconVisible;

        /// <summary>
        /// The tab's tasks, named after the tab and numbered; the tasks from enabledTasks on are disabled, with the
        /// connectors that lead to them.
        /// </summary>
        public CommandCentreTab(CommandCentreTabType tab, int tasks, int enabledTasks = int.MaxValue)
        {
            Dock = DockStyle.Fill;
            for (var i = 0; i < tasks; i++)
            {
                if (i > 0)
                {
                    _flow.Controls.Add(new CusShapeControl { Direction = ShapeDirection.Right, Margin = new Padding(0, 4, 0, 0), Enabled = i < enabledTasks });
                }
                _flow.Controls.Add(new StaCommandCentre { Text = tab + " " + (i + 1), Height = 32, Enabled = i < enabledTasks });
            }
            Controls.Add(_flow);
            Controls.Add(_cloudIcon);
        }

        public Color ConnectorBorderColor { get; set; } = SystemColors.ControlDark;
        public Color ConnectorBackgroundColor { get; set; } = SystemColors.Control;
        public int ConnectorBorderSize { get; set; } = 1;
        public bool ConnectorVisible
        {
            get => _connectorVisible;
            set { _connectorVisible = value; Invalidate(); }
        }

        public bool CloudIconVisible
        {
            get => _cloudIconVisible;
            set => _cloudIcon.Visible = _cloudIconVisible = value;
        }

        private Rectangle ConnectorBounds => Rectangle.Inflate(_flow.Bounds, 12, 12);

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            _flow.Location = new Point(System.Math.Max(16, (Width - _flow.Width) / 2), System.Math.Max(28, (Height - _flow.Height) / 2));
            _cloudIcon.Location = new Point(Width - _cloudIcon.Width - 12, 12);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ConnectorVisible)
            {
                return;
            }
            new CachedRoundedBackgroundPainter(new Border(6)).Paint(e.Graphics, ConnectorBounds, ConnectorBorderColor);
            var inside = Rectangle.Inflate(ConnectorBounds, -ConnectorBorderSize, -ConnectorBorderSize);
            new CachedRoundedBackgroundPainter(new Border(6)).Paint(e.Graphics, inside, ConnectorBackgroundColor);
        }
    }
}
