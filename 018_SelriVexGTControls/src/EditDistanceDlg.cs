/*
 * Builds a distance form on the GTEditForm layout: name, note, a From and a To checkpoint list,
 * and two second counters. Both lists get the same checkpoints from the database in the same
 * order, so one index serves both when preselecting the current From and To. Edit copies the
 * fields into the passed distance only on OK. New runs the dialog on a fresh distance and returns
 * it, or null on Cancel.
 */
using System.Windows.Forms;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// Edits a distance: the walk from one checkpoint to another, its time and tolerance (seconds).
    /// </summary>
    public class EditDistanceDlg : GTEditForm
    {
        private readonly TextBox textBoxName;
        private readonly TextBox textBoxNote;
        private readonly ComboBox comboBoxFrom;
        private readonly ComboBox comboBoxTo;
        private readonly NumericUpDown numericTime;
        private readonly NumericUpDown numericTolerance;

        private EditDistanceDlg(GTDatabase database, GTDistance distance)
            : base("Distance")
        {
            textBoxName = AddRow("Name:", new TextBox { Name = "textBoxName", Text = distance.Name });
            textBoxNote = AddRow("Note:", new TextBox { Name = "textBoxNote", Text = distance.Note });
            comboBoxFrom = AddRow("From:", new ComboBox { Name = "comboBoxFrom", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" });
            comboBoxTo = AddRow("To:", new ComboBox { Name = "comboBoxTo", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" });
            // Both lists hold the same checkpoint objects, and DisplayMember "Name" sets only the
            // text they show.
            foreach (GTCheckpoint checkpoint in database.GetCheckpoints(false))
            {
                int index = comboBoxFrom.Items.Add(checkpoint);
                comboBoxTo.Items.Add(checkpoint);
                // The index returned for the From list is also valid for To because items are
                // added to both lists in step; nothing here stops one checkpoint from being both
                // From and To.
                if (checkpoint.Id == distance.Id_CheckpointFrom) comboBoxFrom.SelectedIndex = index;
                if (checkpoint.Id == distance.Id_CheckpointTo) comboBoxTo.SelectedIndex = index;
            }
            numericTime = AddRow("Time [s]:", Seconds(distance.Time));
            numericTolerance = AddRow("Tolerance [s]:", Seconds(distance.Tolerance));
            AddButtons();
        }

        /// <summary>
        /// Copies the fields into the distance on OK; returns whether OK was pressed.
        /// </summary>
        public static bool Edit(GTDatabase database, GTDistance distance)
        {
            using (EditDistanceDlg dialog = new EditDistanceDlg(database, distance))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                distance.Name = dialog.textBoxName.Text;
                distance.Note = dialog.textBoxNote.Text;
                // An unselected list keeps whatever checkpoint Id the distance already had.
                if (dialog.comboBoxFrom.SelectedItem != null) distance.Id_CheckpointFrom = ((GTCheckpoint)dialog.comboBoxFrom.SelectedItem).Id;
                if (dialog.comboBoxTo.SelectedItem != null) distance.Id_CheckpointTo = ((GTCheckpoint)dialog.comboBoxTo.SelectedItem).Id;
                // The casts truncate the decimal counter values to whole seconds.
                distance.Time = (int)dialog.numericTime.Value;
                distance.Tolerance = (int)dialog.numericTolerance.Value;
                return true;
            }
        }

        /// <summary>
        /// A new distance from the fields, or null on Cancel.
        /// </summary>
        public static GTDistance New(GTDatabase database)
        {
            GTDistance distance = new GTDistance();
            return Edit(database, distance) ? distance : null;
        }
    }
}
