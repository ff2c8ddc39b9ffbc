/*
 * Lists areas in a modal dialog and returns the ones the user picks. The static Select overloads
 * load areas from the database, optionally keeping only those linked to a workplace, and pass them
 * to Select(List), which builds the coloured rows and allows a single selection. SelectList loads
 * and builds its own rows and allows several. Each picked row carries its area object in Tag, and
 * that object is returned. The OK button stays disabled until a row is selected. The constructor
 * runs LoadStrings, and Alt+T pressed while OK has focus opens the translation manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using RALLARIO.Winform.Translations;
using VallaFen.Database;

namespace SelriVex.Dialogs
{
    public partial class SelectAreaDialog : Form, ITranslatable
    {
        public SelectAreaDialog()
        {
            InitializeComponent();

            LoadStrings();
        }

        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            var nameCollection = TranslationManager.GetNames(this);
            // The three buttons take their text from DiaText in LoadStrings, so they are removed
            // from the names offered for translation.
            nameCollection.Remove(buttonOK.Name);
            nameCollection.Remove(buttonCancel.Name);
            nameCollection.Remove(buttonHelp.Name);
            return nameCollection;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            // Set after TranslationManager.LoadStrings so these shared texts win over anything it
            // applied to the buttons.
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Display the help file.
                System.Diagnostics.Process.Start("file://" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires only while the OK button has focus, and Modifiers must equal Alt exactly, so
            // Ctrl+Alt+T does nothing.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
                TranslationManager.Manager.Translate(this);
        }

        /// <summary>
        /// Opens a area IDArea selection dialog and returns selection
        /// </summary>
        /// <param name="database">Database entity</param>
        /// <returns>The selected IDArea. Null, if no IDArea was selected or an error occurred.</returns>
        public static VallaFen.Core.IDArea Select(IDDatabase database)
        {
            try
            {
                // The cursor is reset in the finally block, which runs only after the nested
                // Select has closed its dialog.
                Cursor.Current = Cursors.WaitCursor;
                var areaCollection = database.LoadIDAreaCollection().Cast<VallaFen.Core.IDArea>().ToList();
                return Select(areaCollection);
            }
            catch (Exception error)
            {
                // Reset before the message box so the error is not shown under a wait cursor.
                Cursor.Current = Cursors.Default;
                MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens a area IDArea selection dialog and returns selection
        /// </summary>
        /// <param name="database">Database entity</param>
        /// <param name="workplace">AttendantWorkplace</param>
        /// <returns>The selected IDArea. Null, if no IDArea was selected or an error occurred.</returns>
        public static VallaFen.Core.IDArea Select(IDDatabase database, VallaFen.Core.IDAttendantWorkplace workplace)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var areaCollection = database.LoadIDAreaCollection().Cast<VallaFen.Core.IDArea>().ToList();
                if (workplace != null)
                {
                    // A null workplace skips this filter. Otherwise an area is kept only if its Id
                    // is in the workplace's area id list, which is loaded again for each area
                    // tested.
                    areaCollection = areaCollection.Where(item => database.LoadIDAttendantAreaIdList_AttendantWorkplace(workplace).Contains(item.Id)).ToList();
                }
                return Select(areaCollection);
            }
            catch (Exception error)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens a area IDArea selection dialog and returns selection
        /// </summary>
        /// <param name="areas">area list to allow selection from</param>
        /// <returns>The selected IDArea. Null, if no IDArea was selected.</returns>
        public static VallaFen.Core.IDArea Select(List<VallaFen.Core.IDArea> areas)
        {
            // Every row is built before the dialog exists, so one bad area aborts with null and no
            // dialog is shown.
            List<ListViewItem> viewItems = new List<ListViewItem>();

            try
            {
                foreach (var area in areas)
                {
                    var item = new ListViewItem(area.Shortcut);
                    item.Tag = area;
                    item.SubItems.Add(area.Name);
                    // Colours are stored as hex without the leading '#'. "FF0000" becomes
                    // "#FF0000", which is red. An unreadable value throws and ends in the catch
                    // below.
                    item.BackColor = System.Drawing.ColorTranslator.FromHtml("#" + area.BackgroundColor);
                    item.ForeColor = System.Drawing.ColorTranslator.FromHtml("#" + area.ForegroundColor);
                    viewItems.Add(item);
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            var dialog = new SelectAreaDialog();
            dialog.listViewAreas.Items.AddRange(viewItems.ToArray());
            dialog.listViewAreas.MultiSelect = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // With multi-select off, OK normally leaves exactly one row selected. Any other
                // count, or closing with Cancel, returns null.
                if (dialog.listViewAreas.SelectedItems.Count == 1)
                    return (VallaFen.Core.IDArea)dialog.listViewAreas.SelectedItems[0].Tag;
            }

            return null;
        }

        /// <summary>
        /// Opens a area selection dialog and returns selection
        /// </summary>
        /// <param name="database">Database entity</param>
        /// <returns>The selected list of IDArea items. Empty, if nothing was selected or an error occurred.</returns>
        public static List<VallaFen.Core.IDArea> SelectList(VallaFen.Database.IDDatabase database)
        {
            // Returned on an error, on Cancel or when nothing is picked, so callers get an empty
            // list rather than null.
            List<VallaFen.Core.IDArea> areaList = new List<VallaFen.Core.IDArea>();
            List<ListViewItem> viewItems = new List<ListViewItem>();

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                foreach (VallaFen.Core.IDArea area in database.LoadIDAreaCollection())
                {
                    var item = new ListViewItem(area.Shortcut);
                    item.Tag = area;
                    item.SubItems.Add(area.Name);
                    item.BackColor = System.Drawing.ColorTranslator.FromHtml("#" + area.BackgroundColor);
                    item.ForeColor = System.Drawing.ColorTranslator.FromHtml("#" + area.ForegroundColor);
                    viewItems.Add(item);
                }
            }
            catch (Exception error)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return areaList;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            var dialog = new SelectAreaDialog();
            dialog.listViewAreas.Items.AddRange(viewItems.ToArray());
            // The same designer form serves both modes, so the selection mode is set here for each
            // use.
            dialog.listViewAreas.MultiSelect = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Every selected row contributes its tagged area.
                foreach (ListViewItem item in dialog.listViewAreas.SelectedItems)
                {
                    areaList.Add((VallaFen.Core.IDArea)item.Tag);
                }
            }

            return areaList;
        }

        private void listViewAreas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the selection disables OK again, so pressing OK implies at least one
            // selected row.
            buttonOK.Enabled = listViewAreas.SelectedItems.Count > 0;
        }
    }
}
