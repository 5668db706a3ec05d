using System.Windows.Forms;

namespace VALNEVIK.Brivodex.UI.Controls.Standard
{
    /// <summary>
    /// A flow layout panel that gives each control it holds the same margin.
    /// </summary>
    public class StaFlowLayoutPanel : FlowLayoutPanel
    {
        private int _controlMargin = 3;

        public int ControlMargin
        {
            get => _controlMargin;
            set
            {
                _controlMargin = value;
                foreach (Control control in Controls)
                {
                    control.Margin = new Padding(value);
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            e.Control.Margin = new Padding(_controlMargin);
            base.OnControlAdded(e);
        }
    }
}
