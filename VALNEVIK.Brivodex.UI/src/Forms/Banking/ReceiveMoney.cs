using System.Drawing;
using System.Windows.Forms;
using VALNEVIK.Brivodex.UI.Controls.Custom;
using VALNEVIK.Brivodex.UI.Controls.Custom.Validation;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Forms.BaseForms;

namespace VALNEVIK.Brivodex.UI.Forms.Banking
{
    /// <summary>
    /// The receive money screen: the deposit details above the lines; the interest (int) area is tinted.
    /// </summary>
    public class ReceiveMoney : BaseViewContainer
    {
        private readonly StaFlowLayoutPanel _details = new StaFlowLayoutPanel { Dock = DockStyle.Top, Height = 150, Padding = new Padding(12) };
        private readonly Panel _intPanel = new Panel { Dock = DockStyle.Top, Height = 64 };

        public ReceiveMoney()
        {
            Text = "Receive Money";
            var amount = new ExtCalculatorControl { Width = 120 };
            var blinky = new CusBlinky();
            _details.Controls.AddRange(new Control[]
            {
                new StaLabel { Text = "Deposit to", Width = 90, Height = 32 },
                new ExtComboBox { Width = 180, Text = "1-1110 Cheque Account" },
                new StaLabel { Text = "Payor", Width = 70, Height = 32 },
                new ExtTextEdit { Width = 180, IsMandatory = true },
                new StaLabel { Text = "Amount", Width = 70, Height = 32 },
                amount,
                blinky,
                new StaLabel { Text = "Date", Width = 90, Height = 32 },
                new ExtDateEdit { Width = 140, DateTime = System.DateTime.Today },
                new StaLabel { Text = "Memo", Width = 70, Height = 32 },
                new ExtMemoEdit { Width = 300, Height = 32 },
                new ExtCheckEdit { Properties = { Caption = "Print receipt" }, Width = 120 },
                new CusDrillDownLabel { Text = "Cheque Account", Width = 200 }
            });
            _intPanel.Controls.Add(new StaLabel { Text = "Interest", FontClass = FontClass.H4, Location = new Point(12, 8), AutoSize = true });
            _intPanel.Controls.Add(new ExtProgressBar { Location = new Point(12, 36), Width = 300, Position = 40 });
            Controls.Add(_intPanel);
            Controls.Add(_details);
            blinky.ShowMessage("Warning", new ControlInfo { Header = "Amount", Message = "The amount is more than the balance of the invoice." });
        }

        public Color ReceiveMoneyIntBackColor { get => _intPanel.BackColor; set => _intPanel.BackColor = value; }
    }
}
