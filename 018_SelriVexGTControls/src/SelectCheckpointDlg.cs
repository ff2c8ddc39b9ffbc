/*
 * Lists all checkpoints from the database with extended multi-select and returns the ones picked
 * after OK. The picks are copied into a new list before the dialog is disposed, so the result
 * outlives it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// Picks one or more checkpoints.
    /// </summary>
    public class SelectCheckpointDlg : GTEditForm
    {
        private readonly ListBox listBoxCheckpoints;

        private SelectCheckpointDlg(GTDatabase database)
            : base("Checkpoints")
        {
            listBoxCheckpoints = AddRow("Checkpoints:", new ListBox { Name = "listBoxCheckpoints", SelectionMode = SelectionMode.MultiExtended, DisplayMember = "Name", Size = new Size(220, 200) });
            // The list holds the checkpoint objects themselves, and DisplayMember "Name" sets only
            // the text shown.
            listBoxCheckpoints.Items.AddRange(database.GetCheckpoints(false).ToArray());
            AddButtons();
        }

        /// <summary>
        /// The checkpoints picked, in list order; empty on Cancel.
        /// </summary>
        public static List<GTCheckpoint> Select(GTDatabase database)
        {
            List<GTCheckpoint> checkpoints = new List<GTCheckpoint>();
            using (SelectCheckpointDlg dialog = new SelectCheckpointDlg(database))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // SelectedItems is read while the dialog still exists; Cancel skips it and
                    // yields an empty list, not null.
                    foreach (GTCheckpoint checkpoint in dialog.listBoxCheckpoints.SelectedItems)
                        checkpoints.Add(checkpoint);
                }
            }
            return checkpoints;
        }
    }
}
