/*
 * Lays out a fixed dialog top down: subclasses call AddRow once per field in display order, then
 * AddButtons once, because the buttons and the form height are placed from the running row offset.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// The plain layout of the guard tour edit dialogs: one labelled field a row, OK and Cancel.
    /// </summary>
    public class GTEditForm : Form
    {
        private int _top = 12;

        protected GTEditForm(string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
        }

        protected T AddRow<T>(string label, T control) where T : Control
        {
            Controls.Add(new Label { Text = label, Location = new Point(12, _top + 3), AutoSize = true });
            control.Location = new Point(130, _top);
            control.Width = 220;
            Controls.Add(control);
            // Moves the next row below this one. For example, a 23-high control at 12 puts the
            // next row at 12 + 23 + 8 = 43.
            _top += control.Height + 8;
            return control;
        }

        protected static NumericUpDown Seconds(int value)
        {
            // Maximum is set before Value so values up to 86400 are accepted; a value outside
            // 0..86400 makes NumericUpDown throw.
            return new NumericUpDown { Maximum = 86400, Value = value };
        }

        /// <summary>
        /// Adds OK and Cancel under the rows and sizes the form.
        /// </summary>
        protected void AddButtons()
        {
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, _top + 4) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, _top + 4) };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            // Leaves 40 pixels under the last row for the buttons, which start 4 below it. For
            // example, _top 74 gives buttons at 78 and a client height of 114.
            ClientSize = new Size(362, _top + 40);
        }
    }
}
