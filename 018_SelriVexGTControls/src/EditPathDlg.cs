/*
 * Builds a path form on the GTEditForm layout with a name, a note and five second counters: the
 * start alert, plus a time and a tolerance for each of the two directions. Edit copies every field
 * back to the path on OK. On Cancel it returns false and leaves the path untouched. New returns a
 * fresh path, or null on Cancel.
 */
using System.Windows.Forms;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// Edits a path: name, note, start alert and the times and tolerances of both directions (seconds).
    /// </summary>
    public class EditPathDlg : GTEditForm
    {
        private readonly TextBox textBoxName;
        private readonly TextBox textBoxNote;
        private readonly NumericUpDown numericStartAlert;
        private readonly NumericUpDown numericTimeDirect;
        private readonly NumericUpDown numericToleranceDirect;
        private readonly NumericUpDown numericTimeReverse;
        private readonly NumericUpDown numericToleranceReverse;

        private EditPathDlg(GTPath path)
            : base("Path")
        {
            textBoxName = AddRow("Name:", new TextBox { Name = "textBoxName", Text = path.Name });
            textBoxNote = AddRow("Note:", new TextBox { Name = "textBoxNote", Text = path.Note });
            // Each counter starts at the path's current value in seconds.
            numericStartAlert = AddRow("Start alert [s]:", Seconds(path.StartAlert));
            numericTimeDirect = AddRow("Time direct [s]:", Seconds(path.TimeDirect));
            numericToleranceDirect = AddRow("Tolerance direct [s]:", Seconds(path.ToleranceDirect));
            numericTimeReverse = AddRow("Time reverse [s]:", Seconds(path.TimeReverse));
            numericToleranceReverse = AddRow("Tolerance reverse [s]:", Seconds(path.ToleranceReverse));
            AddButtons();
        }

        /// <summary>
        /// Copies the fields into the path on OK; returns whether OK was pressed.
        /// </summary>
        public static bool Edit(GTDatabase database, GTPath path)
        {
            using (EditPathDlg dialog = new EditPathDlg(path))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                path.Name = dialog.textBoxName.Text;
                path.Note = dialog.textBoxNote.Text;
                // All five values are written even when they are unchanged, and the casts truncate
                // the decimal counter values to whole seconds.
                path.StartAlert = (int)dialog.numericStartAlert.Value;
                path.TimeDirect = (int)dialog.numericTimeDirect.Value;
                path.ToleranceDirect = (int)dialog.numericToleranceDirect.Value;
                path.TimeReverse = (int)dialog.numericTimeReverse.Value;
                path.ToleranceReverse = (int)dialog.numericToleranceReverse.Value;
                return true;
            }
        }

        /// <summary>
        /// A new path from the fields, or null on Cancel.
        /// </summary>
        public static GTPath New(GTDatabase database)
        {
            GTPath path = new GTPath();
            // The path is returned unsaved; storing it is left to the caller.
            return Edit(database, path) ? path : null;
        }
    }
}
