/*
 * Shows a property grid bound straight to a map symbol, so edits change the symbol object itself
 * while the dialog is open. Edit saves the symbol to the database on OK. On Cancel, or when saving
 * throws, it reloads the stored symbol by Id and copies its editable fields back, which undoes the
 * grid's changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelriVex.GS.Database;
using VallaFen.Core;
using RALLARIO.Winform.Translations;

namespace SelriVex.GS.Controls
{
    /// <summary>
    /// Edits a map symbol's properties and saves it.
    /// </summary>
    public class EditSymbolDlg : Form
    {
        private readonly PropertyGrid propertyGrid;

        private EditSymbolDlg(IGSControl control)
        {
            Text = control.DisplayName;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(400, 480);
            // SelectedObject is the live symbol, so every change made in the grid is already
            // applied when the dialog closes; Edit undoes it from the stored copy.
            propertyGrid = new PropertyGrid { Name = "propertyGrid", Dock = DockStyle.Fill, SelectedObject = control };
            Panel panelButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 6) };
            Button buttonCancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(313, 6) };
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonCancel);
            Controls.Add(propertyGrid);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Shows the symbol's properties; OK saves them, Cancel puts the stored ones back.
        /// Returns whether the symbol was saved.
        /// </summary>
        public static bool Edit(IGSControl control, GSDatabase database)
        {
            using (EditSymbolDlg dialog = new EditSymbolDlg(control))
            {
                // Any result other than OK, including closing the window, skips the save and goes
                // straight to the restore below.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        database.Save(control);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // A failed save shows the error and then falls through to the restore, so
                        // the symbol in memory goes back to what the database holds.
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // If the database returns null for this Id, the grid's edits stay in the object
                // and false is still returned.
                IGSControl stored = database.GetSymbol(control.Id);
                if (stored != null)
                {
                    control.DisplayName = stored.DisplayName;
                    control.Note = stored.Note;
                    control.EventCode = stored.EventCode;
                    control.Id_LayerOpen = stored.Id_LayerOpen;
                    control.Flags = stored.Flags;
                    control.Setting = stored.Setting;
                    // The changed flag is cleared because the fields now equal the stored ones.
                    control.Changed = false;
                }
                return false;
            }
        }
    }
}
