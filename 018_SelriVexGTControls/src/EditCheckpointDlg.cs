/*
 * Builds a three-row checkpoint form (name, note, module) on the shared GTEditForm layout. The
 * module list holds every module of every controller from the database, and the module whose
 * hardware addresses match the checkpoint is preselected. Edit writes the fields back to the
 * passed checkpoint only on OK. New runs the same dialog on a fresh checkpoint.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SelriVex.GT.Database;
using VallaFen.Core;

namespace SelriVex.GT.Controls
{
    /// <summary>
    /// Edits a checkpoint: its name, note and the module (controller and address) that reads it.
    /// </summary>
    public class EditCheckpointDlg : GTEditForm
    {
        private readonly TextBox textBoxName;
        private readonly TextBox textBoxNote;
        private readonly ComboBox comboBoxModule;

        private EditCheckpointDlg(GTDatabase database, GTCheckpoint checkpoint)
            : base("Checkpoint")
        {
            textBoxName = AddRow("Name:", new TextBox { Name = "textBoxName", Text = checkpoint.Name });
            textBoxNote = AddRow("Note:", new TextBox { Name = "textBoxNote", Text = checkpoint.Note });
            comboBoxModule = AddRow("Module:", new ComboBox { Name = "comboBoxModule", DropDownStyle = ComboBoxStyle.DropDownList });
            foreach (IDController controller in database.GetControllers())
            {
                foreach (IDModuleDefinition module in controller.Modules)
                {
                    // Each item pairs the module with its shown text, which is the controller name
                    // and module text joined by " / "; DisplayMember "Value" below shows the text
                    // while Key keeps the module for Edit.
                    int index = comboBoxModule.Items.Add(new KeyValuePair<IDModuleDefinition, string>(module, controller.Name + " / " + module.ComboBoxString));
                    // Selection needs both addresses to match; with no match nothing is selected.
                    if (controller.HWAddress == checkpoint.SystemId && module.HWAddress == checkpoint.ModuleId)
                        comboBoxModule.SelectedIndex = index;
                }
            }
            comboBoxModule.DisplayMember = "Value";
            AddButtons();
        }

        /// <summary>
        /// Copies the fields into the checkpoint on OK; returns whether OK was pressed.
        /// </summary>
        public static bool Edit(GTDatabase database, GTCheckpoint checkpoint)
        {
            using (EditCheckpointDlg dialog = new EditCheckpointDlg(database, checkpoint))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                checkpoint.Name = dialog.textBoxName.Text;
                checkpoint.Note = dialog.textBoxNote.Text;
                // With nothing selected, SystemId and ModuleId keep the values the checkpoint
                // already had.
                if (dialog.comboBoxModule.SelectedItem != null)
                {
                    // SystemId is taken from the module's HWController, and ModuleId from its
                    // HWAddress.
                    IDModuleDefinition module = ((KeyValuePair<IDModuleDefinition, string>)dialog.comboBoxModule.SelectedItem).Key;
                    checkpoint.SystemId = module.HWController;
                    checkpoint.ModuleId = module.HWAddress;
                }
                return true;
            }
        }

        /// <summary>
        /// A new checkpoint from the fields, or null on Cancel.
        /// </summary>
        public static GTCheckpoint New(GTDatabase database)
        {
            // The new checkpoint is only returned here, not saved; storing it is left to the
            // caller.
            GTCheckpoint checkpoint = new GTCheckpoint();
            return Edit(database, checkpoint) ? checkpoint : null;
        }
    }
}
