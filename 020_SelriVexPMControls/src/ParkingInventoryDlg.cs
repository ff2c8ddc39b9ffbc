/*
 * Builds one labelled counter per group of the parking, in the order of the occupancy list, each
 * starting at that group's current occupancy. On OK, Edit compares each counter with its starting
 * value by index and saves a new inventory count only for groups whose number changed. An OK with
 * no changes writes nothing but still returns true.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelriVex.PM.Database;
using VallaFen.Core;

namespace SelriVex.PM.Controls
{
    /// <summary>
    /// The operator enters the counted occupancy of each group of the parking.
    /// </summary>
    public class ParkingInventoryDlg : Form
    {
        /// <summary>
        /// Counters are kept in the same order as the occupancy list, which Edit relies on to pair
        /// them by index.
        /// </summary>
        private readonly List<NumericUpDown> _counts = new List<NumericUpDown>();

        private ParkingInventoryDlg(PMParking parking, List<KeyValuePair<PMGroup, int>> occupancies)
        {
            Text = parking.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            int top = 12;
            foreach (KeyValuePair<PMGroup, int> occupancy in occupancies)
            {
                Controls.Add(new Label { Text = occupancy.Key.Name, Location = new Point(12, top + 3), Size = new Size(200, 20) });
                // Counters run from the default minimum of 0 up to 100000; a starting occupancy
                // outside that range makes setting Value throw.
                NumericUpDown count = new NumericUpDown { Maximum = 100000, Value = occupancy.Value, Location = new Point(220, top), Width = 88 };
                _counts.Add(count);
                Controls.Add(count);
                // Rows are 28 pixels apart, so with three groups top ends at 96, the buttons sit
                // at y 104 and the client area is 136 high.
                top += 28;
            }
            ClientSize = new Size(320, top + 40);
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, top + 8) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, top + 8) };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Saves the counts that differ from the shown occupancy; returns whether OK was pressed.
        /// </summary>
        public static bool Edit(PMParking parking, List<KeyValuePair<PMGroup, int>> occupancies, PMDatabase database, GTGuard guard)
        {
            using (ParkingInventoryDlg dialog = new ParkingInventoryDlg(parking, occupancies))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                for (int i = 0; i < occupancies.Count; i++)
                {
                    // Comparing with the passed value instead of a fresh read saves only the
                    // operator's changes: a group shown at 40 and left at 40 is skipped, while one
                    // changed to 37 saves 37.
                    if ((int)dialog._counts[i].Value != occupancies[i].Value)
                        database.SaveInventory(parking, occupancies[i].Key, (int)dialog._counts[i].Value, guard);
                }
                return true;
            }
        }
    }
}
