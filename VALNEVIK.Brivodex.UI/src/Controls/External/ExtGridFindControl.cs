/*
 * Grid find panel that adds a "Find" label and a Clear button around the find edit and mirrors the
 * edit's input state. The constructor adds both controls, makes Clear empty the edit's text,
 * registers a state callback on the edit and sets the tool tips. Layout then places the edit after
 * the label and the button after the edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Controls;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors;
using VALNEVIK.Brivodex.UI.Controls.StyleBehaviors.States;
using VALNEVIK.Brivodex.UI.Controls.Utilities;

namespace VALNEVIK.Brivodex.UI.Controls.External
{
    /// <summary>
    /// The find panel of a grid: a "Find" label, the find edit (whose state it takes) and a clear button.
    /// </summary>
    public class ExtGridFindControl : FindControl, IControlState, IFindControl
    {
        private readonly Label _findLabel = new Label { Text = "Find", AutoSize = true, Location = new Point(6, 12) };
        private readonly SimpleButton _clearButton = new SimpleButton { Text = "Clear" };
        private readonly ToolTip _toolTip = new ToolTip();
        private ControlState _currentState;

        public ExtGridFindControl()
        {
            Controls.Add(_findLabel);
            Controls.Add(_clearButton);
            _clearButton.Click += (s, e) => FindEdit.Text = string.Empty;
            InputControlStateHelper.TrackState(FindEdit, s =>
            {
                // Repeated states are dropped, so CurrentStateChanged fires only when the tracked
                // state really changes.
                if (_currentState == s)
                {
                    return;
                }
                _currentState = s;
                CurrentStateChanged?.Invoke(this, EventArgs.Empty);
            });
            ResetToolTip();
        }

        public event EventHandler CurrentStateChanged;
        public ControlState CurrentState => _currentState;

        public Font LciFindLabelFont
        {
            set => _findLabel.Font = value;
        }

        public Size? ClearButtonSize
        {
            get => _clearButton.Size;
            // Assigning null keeps the current size.
            set => _clearButton.Size = value ?? _clearButton.Size;
        }

        public void ResetToolTip()
        {
            _toolTip.SetToolTip(FindEdit, "Type to find rows");
            _toolTip.SetToolTip(_clearButton, "Clear the find text");
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // The label, edit and button sit in a row with 6-pixel gaps; for example, a label
            // ending at x=40 puts the edit at 46.
            FindEdit.Left = _findLabel.Right + 6;
            _clearButton.Location = new Point(FindEdit.Right + 6, FindEdit.Top);
            base.OnLayout(levent);
        }
    }
}
