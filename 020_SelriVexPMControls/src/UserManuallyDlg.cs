/*
 * Shows a modal dialog in which the operator picks one user of a group and a checkpoint, then
 * saves a manual pass for them. Execute builds the dialog from the group's users read from the
 * database and shows it. Only when the dialog closes with OK and both lists have a selection does
 * it hand the chosen checkpoint and the selected pair's Key to SaveManualPass.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelriVex.PM.Database;
using VallaFen.Core;

namespace SelriVex.PM.Controls
{
    /// <summary>
    /// The operator lets a user of the parking group through an entry or exit checkpoint by hand.
    /// </summary>
    public class UserManuallyDlg : CheckpointManuallyDlg
    {
        private readonly ComboBox comboBoxUser;

        private UserManuallyDlg(PMParking parking, PMGroup group, List<KeyValuePair<int, string>> users, PMCheckpoint.CheckpointTypes type)
            : base(parking, type)
        {
            Text = parking.Name + " - " + group.Name;
            ClientSize = new Size(320, 140);
            Controls.Add(new Label { Name = "labelUser", Text = "User:", Location = new Point(12, 45), AutoSize = true });
            // DisplayMember "Value" makes each KeyValuePair item show its string, while Execute
            // later reads its Key.
            comboBoxUser = new ComboBox { Name = "comboBoxUser", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Value", Location = new Point(100, 42), Width = 208 };
            foreach (KeyValuePair<int, string> user in users) comboBoxUser.Items.Add(user);
            // The first user is preselected so that a plain OK has a selection; with no users the
            // list stays empty and Execute returns false.
            if (comboBoxUser.Items.Count > 0) comboBoxUser.SelectedIndex = 0;
            Controls.Add(comboBoxUser);
            // Moves the base dialog's OK and Cancel buttons below the added user row, near the
            // bottom of the 140-pixel client area.
            buttonOK.Top = ((Button)CancelButton).Top = 106;
        }

        /// <summary>
        /// Records the user's pass through the chosen checkpoint; returns whether it was recorded.
        /// </summary>
        public static bool Execute(PMParking parking, GTGuard guard, PMGroup group, PMDatabase database, PMCheckpoint.CheckpointTypes type)
        {
            using (UserManuallyDlg dialog = new UserManuallyDlg(parking, group, database.GetUsers(group), type))
            {
                // A cancelled dialog or an empty checkpoint or user list saves nothing.
                if (dialog.ShowDialog() != DialogResult.OK || dialog.comboBoxCheckpoint.SelectedItem == null || dialog.comboBoxUser.SelectedItem == null)
                    return false;
                database.SaveManualPass(parking, (PMCheckpoint)dialog.comboBoxCheckpoint.SelectedItem, group,
                    ((KeyValuePair<int, string>)dialog.comboBoxUser.SelectedItem).Key, guard, type);
                return true;
            }
        }
    }
}
