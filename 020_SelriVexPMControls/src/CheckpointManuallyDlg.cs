/*
 * Shows a small fixed-size dialog that lists either the entry or the exit checkpoints of a
 * parking, depending on the type passed, with the first one preselected. Execute records a manual
 * pass through the chosen checkpoint in the database for the given guard, and reports whether it
 * did. The constructor, the list and the OK button are protected, so a derived dialog can reuse
 * the layout.
 */
using System.Drawing;
using System.Windows.Forms;
using SelriVex.PM.Database;
using VallaFen.Core;

namespace SelriVex.PM.Controls
{
    /// <summary>
    /// The operator lets a vehicle through an entry or exit checkpoint of the parking by hand.
    /// </summary>
    public class CheckpointManuallyDlg : Form
    {
        protected readonly ComboBox comboBoxCheckpoint;
        protected readonly Button buttonOK;

        protected CheckpointManuallyDlg(PMParking parking, PMCheckpoint.CheckpointTypes type)
        {
            Text = parking.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Name = "labelCheckpoint", Text = "Checkpoint:", Location = new Point(12, 15), AutoSize = true });
            comboBoxCheckpoint = new ComboBox { Name = "comboBoxCheckpoint", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Location = new Point(100, 12), Width = 208 };
            // The type chooses the source list; any type other than Entry lists the exit
            // checkpoints.
            comboBoxCheckpoint.Items.AddRange((type == PMCheckpoint.CheckpointTypes.Entry ? parking.EntryCheckpoints : parking.ExitCheckpoints).ToArray());
            // An empty list leaves nothing selected, so Execute then records nothing and returns
            // false even after OK.
            if (comboBoxCheckpoint.Items.Count > 0) comboBoxCheckpoint.SelectedIndex = 0;
            Controls.Add(comboBoxCheckpoint);
            buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 76) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 76) };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Records the pass through the chosen checkpoint; returns whether it was recorded.
        /// </summary>
        public static bool Execute(PMParking parking, GTGuard guard, PMDatabase database, PMCheckpoint.CheckpointTypes type)
        {
            using (CheckpointManuallyDlg dialog = new CheckpointManuallyDlg(parking, type))
            {
                // Both a non-OK result and a missing selection end without touching the database.
                if (dialog.ShowDialog() != DialogResult.OK || dialog.comboBoxCheckpoint.SelectedItem == null)
                    return false;
                // The same type that chose the list is passed on, with null and 0 as the third and
                // fourth arguments.
                database.SaveManualPass(parking, (PMCheckpoint)dialog.comboBoxCheckpoint.SelectedItem, null, 0, guard, type);
                return true;
            }
        }
    }
}
