using System.Collections.Generic;
using System.Windows.Forms;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// Tour timing: the walking times between the checkpoints of a path.
    /// </summary>
    public class EditTourDlg
    {
        /// <summary>
        /// Writes into each checkpoint row (Tag GTCheckpoint, in walking order) the time from the
        /// previous checkpoint (sub-item 1) and the time from the start (sub-item 2), from the
        /// distances of the database. Returns the time of the whole walk, or -1 when a distance
        /// is missing; rows from the missing one on show "-". The first row is the start: empty
        /// and 0:00.
        /// </summary>
        public static int RefreshDistances(GTDatabase database, int pathTime, List<ListViewItem> items)
        {
            List<GTDistance> distances = database.GetDistances();
            int total = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (i == 0)
                {
                    items[i].SubItems[1].Text = string.Empty;
                    items[i].SubItems[2].Text = GTDistance.GetTimeString(0);
                    continue;
                }
                GTDistance distance = null;
                if (total > -1)
                {
                    distance = distances.Find(d => !d.Deleted && d.Id_CheckpointFrom == ((GTCheckpoint)items[i - 1].Tag).Id
                        && d.Id_CheckpointTo == ((GTCheckpoint)items[i].Tag).Id);
                }
                if (distance == null)
                {
                    total = -1;
                    items[i].SubItems[1].Text = "-";
                    items[i].SubItems[2].Text = "-";
                    continue;
                }
                total += distance.Time;
                items[i].SubItems[1].Text = distance.GetTimeString();
                items[i].SubItems[2].Text = GTDistance.GetTimeString(total);
            }
            return total;
        }
    }
}
