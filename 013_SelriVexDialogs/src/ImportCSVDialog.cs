/*
 * Loads a CSV file into a read-only grid, lets the user bind data fields from the left list view
 * to grid columns by drag and drop, then imports the parsed rows into the database on a background
 * thread. The constructor fills the list from the import manager's properties, with each item's
 * Tag holding the object later cast to Binder. Load restores layout, the last file name and the
 * import manager's settings, and FormClosing writes the same values back. LoadCSV rebuilds the
 * grid and rechecks every stored binding against the new columns. Import runs its checks in a
 * fixed order before starting ImportCSVThread, whose events are marshalled back to the UI thread
 * and close the modal progress dialog.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Utils;


namespace SelriVex.Dialogs
{
    public partial class ImportCSVDialog : Form, ITranslatable
    {
        /// <summary>
        /// Owner and database are stored before InitializeComponent. The IDPerson and IDCard types
        /// are added before Properties is enumerated, so the list shows fields for both types.
        /// </summary>
        public ImportCSVDialog(Form ownerForm, IDDatabase database)
        {
            this.Owner = ownerForm;
            _database = database;

            InitializeComponent();

            // Subscribed before any file is parsed, so that GetData in the import step can report
            // bad cells through _im_CellImportError.
            _im.CellImportError += new ImportManager.CellImportInfoEventHandler(_im_CellImportError);

            _im.Types.Add(typeof(IDPerson));
            _im.Types.Add(typeof(IDCard));
            foreach (var item in _im.Properties)
            {
                // Subitem 1 holds the header text of the bound column and is empty while unbound.
                // Required fields are shown in bold.
                ListViewItem listViewItem = new ListViewItem(item.Description);
                listViewItem.Tag = item;
                listViewItem.SubItems.Add(string.Empty);
                if (item.Required)
                    listViewItem.Font = new Font(listViewDataFields.Font, FontStyle.Bold);
                listViewDataFields.Items.Add(listViewItem);
            }
            // Set after all items are added, so the list is ordered by description text.
            listViewDataFields.Sorting = SortOrder.Ascending;

            LoadStrings();
            // The translate button is hidden in the designer and appears only when translation is
            // enabled.
            if (TranslationManager.Manager.TranslationEnabled)
                buttonTranslate.Visible = true;
        }

        /// <summary>
        /// Raised by the import manager for each cell it cannot parse. e.Row and e.Col index the
        /// grid directly, which relies on grid rows being built in the same order as _im.Lines, as
        /// LoadCSV does. The info is kept on the cell, the cell is coloured and the entry is added
        /// to _importErrors, which the import step clears before GetData and checks afterwards.
        /// </summary>
        private void _im_CellImportError(ImportManager sender, ImportManager.CellImportInfo e)
        {
            dataGridViewData.Rows[e.Row].Cells[e.Col].Tag = e;
            dataGridViewData.Rows[e.Row].Cells[e.Col].Style.BackColor = APSColors.LightOrange;
            _importErrors.Add(e);
        }

        /// <summary>
        /// These names are removed from the translatable set because their texts are assigned in
        /// code: the help text comes from DiaText, and labelData is rebuilt from rsData or
        /// rsDataHeader.
        /// </summary>
        public NameValueCollection GetNames()
        {
            var nvc = TranslationManager.GetNames(this);
            nvc.Remove(buttonHelp.Name);
            nvc.Remove(buttonTranslate.Name);
            nvc.Remove(labelData.Name);
            return nvc;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            buttonHelp.Text = DiaText.HELP;

            // Example: with _currentFileName "C:\x\people.csv" and 3 rows, the header reads "Data
            // (people.csv - 3 lines)".
            if (dataGridViewData.Rows.Count == 0)
                labelData.Text = rsData;
            else
                labelData.Text = string.Format(rsDataHeader, Path.GetFileName(_currentFileName), dataGridViewData.Rows.Count);

            // The tags hold hint strings that button_MouseEnter shows. They are set after
            // TranslationManager.LoadStrings, so they carry the current translated values.
            buttonOpenFile.Tag = rsHintButtonOpenFile;
            buttonImportSettings.Tag = rsHintButtonSettings;
            buttonImport.Tag = rsHintButtonImport;
            buttonHelp.Tag = rsHintButtonHelp;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a file URL from the executing assembly's folder plus the user's guide
                // file name. Any failure to start it shows the error box.
                System.Diagnostics.Process.Start("file://" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ImportCSVDialog_Load(object sender, EventArgs e)
        {
            // The import manager's settings live in their own node, named form name + "." +
            // manager type name. Only the first child whose name equals the manager type name is
            // loaded.
            NameValueCollection nvc = ConfigurationXml.GetSection(this, this.Name);
            ConfigurationXml.LoadConfiguration(this);
            ConfigurationXml.LoadConfiguration(this, listViewDataFields);
            ConfigurationXml.LoadConfiguration(this, splitContainer1);

            _lastFileName = (string)ConfigurationXml.GetValue(nvc, "LastFileName", _lastFileName);
            var xmlNode = ConfigurationXml.GetNode(this, this.Name + "." + _im.GetType().Name);
            if (xmlNode != null)
            {
                foreach (XmlNode item in xmlNode.ChildNodes)
                {
                    if (item.Name == _im.GetType().Name)
                    {
                        _im.LoadFromXml(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the Load handler with the same keys and node name, and runs on every close.
        /// </summary>
        private void ImportCSVDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc = ConfigurationXml.AppendConfiguration(nvc, this);
            nvc = ConfigurationXml.AppendConfiguration(nvc, listViewDataFields);
            nvc = ConfigurationXml.AppendConfiguration(nvc, splitContainer1);
            ConfigurationXml.SetValue(nvc, "LastFileName", _lastFileName);
            ConfigurationXml.SetSection(this, this.Name, nvc);

            ConfigurationXml.SetNode(this, this.Name + "." + _im.GetType().Name, _im.SaveToXml(ConfigurationXml.Doc));
        }

        private void buttonOpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDlg = new OpenFileDialog();
            fileDlg.DefaultExt = "csv";
            fileDlg.Filter = DiaText.CSVFilesFilter + "|*.csv";
            fileDlg.Multiselect = false;
            // A remembered file supplies both the suggested name and the starting folder.
            // Otherwise the dialog starts in the user's personal folder.
            if (_lastFileName != string.Empty)
            {
                fileDlg.FileName = _lastFileName;
                fileDlg.InitialDirectory = Path.GetDirectoryName(_lastFileName);
            }
            else
                fileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                _lastFileName = fileDlg.FileName;
                // _currentFileName is the file shown in the grid, which the settings button
                // reloads.
                _currentFileName = _lastFileName;
                LoadCSV(_lastFileName);
            }
        }

        /// <summary>
        /// An empty name means no file has been chosen yet, so the grid is left untouched. Any
        /// exception is shown in a message box. The finally block restores the cursor and rebuilds
        /// the header label even when loading fails.
        /// </summary>
        private void LoadCSV(string fileName)
        {
            if (fileName == string.Empty)
                return;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                _im.Open(fileName);

                dataGridViewData.Rows.Clear();
                dataGridViewData.Columns.Clear();

                // One column is created per header. Sorting is disabled so that grid row indexes
                // keep matching line indexes, which error highlighting and the card check depend
                // on.
                dataGridViewData.ColumnCount = _im.ColumnHeaders.Count;

                for (int i = 0; i < _im.ColumnHeaders.Count; i++)
                {
                    dataGridViewData.Columns[i].HeaderText = _im.ColumnHeaders[i];
                    dataGridViewData.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                // Rows are built first and then added to the grid in a single AddRange call.
                List<DataGridViewRow> rows = new List<DataGridViewRow>();

                for (int row = 0; row < _im.Lines.Count; row++)
                {
                    DataGridViewRow dgvRow = new DataGridViewRow();
                    dgvRow.CreateCells(dataGridViewData);
                    // Only the line's own values are set, so a line shorter than the header row
                    // leaves its remaining cells without a value.
                    string[] cellValues = new string[_im.Lines[row].Count];
                    for (int col = 0; col < _im.Lines[row].Count; col++)
                        cellValues[col] = _im.Lines[row][col];
                    dgvRow.SetValues(cellValues);
                    rows.Add(dgvRow);
                }

                dataGridViewData.Rows.AddRange(rows.ToArray());

                // Bindings kept from settings or from an earlier file can point past the new
                // column count. Example: binder.Column 5 with 4 columns is reset to -1 and
                // cleared, while Column 2 shows column 2's header. A file without lines skips this
                // step and leaves the list as it was.
                if (dataGridViewData.Rows.Count > 0)
                {
                    foreach (ListViewItem item in listViewDataFields.Items)
                    {
                        Binder binder = item.Tag as Binder;
                        if ((binder.Column > -1) && (binder.Column < dataGridViewData.Columns.Count))
                        {
                            item.SubItems[1].Text = dataGridViewData.Columns[binder.Column].HeaderText;
                            item.BackColor = APSColors.MiddleBlue;
                        }
                        else
                        {
                            binder.Column = -1;
                            item.SubItems[1].Text = string.Empty;
                            item.BackColor = listViewDataFields.BackColor;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                if (dataGridViewData.Rows.Count == 0)
                    labelData.Text = rsData;
                else
                    labelData.Text = string.Format(rsDataHeader, Path.GetFileName(_currentFileName), dataGridViewData.Rows.Count);
            }
        }

        /// <summary>
        /// When Edit returns true, the current file is reparsed with the new settings. LoadCSV
        /// returns at once if no file has been loaded.
        /// </summary>
        private void buttonImportSettings_Click(object sender, EventArgs e)
        {
            if (ImportCSVPropertiesDialog.Edit(_im))
                LoadCSV(_currentFileName);
        }

        private void buttonTranslate_Click(object sender, EventArgs e)
        {
            TranslationManager.Manager.Translate(this);
        }

        /// <summary>
        /// ShowHint and HideHint switch the quick-help strip between a highlighted hint and an
        /// empty, muted state. They are driven by the buttons' mouse enter and leave events.
        /// </summary>
        private void ShowHint(string text)
        {
            panelQuickHelp.BackColor = APSColors.LightOrange;
            panelQuickHelp.ForeColor = Color.Black;
            labelButtonsHint.Text = text;
        }

        private void HideHint()
        {
            panelQuickHelp.BackColor = APSColors.LightBlue;
            panelQuickHelp.ForeColor = Color.SlateGray;
            labelButtonsHint.Text = string.Empty;
        }

        /// <summary>
        /// Returns the column whose displayed rectangle contains pt.X, or -1 if none does. Only X
        /// is tested, so any height over the grid counts. The scan runs from right to left, and
        /// column 0 is taken only when no other column matched.
        /// </summary>
        private int GetColumnIndexAt(DataGridView dataGridView, Point pt)
        {
            int index = -1;
            if (dataGridView.Columns.Count > 0)
            {
                for (int indexCol = dataGridView.Columns.Count - 1; indexCol >= 0; indexCol--)
                {
                    var rect = dataGridView.GetColumnDisplayRectangle(indexCol, false);
                    if ((rect.Left <= pt.X) && (rect.Right > pt.X))
                    {
                        if (indexCol > 0)
                            index = indexCol;
                        else if (index == -1)
                            index = indexCol;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Drag starts only with exactly one selected item. The payload is the item's binder object
        /// itself.
        /// </summary>
        private void listViewDataFields_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (listViewDataFields.SelectedItems.Count == 1)
                listViewDataFields.DoDragDrop(listViewDataFields.SelectedItems[0].Tag as Binder, DragDropEffects.Copy);
        }

        /// <summary>
        /// A drag is accepted only when it carries a Binder, the grid has rows and the pointer is
        /// over a column. _lastIndex caches the highlighted column, so all columns are restyled
        /// only when the column under the pointer changes. An index of -1 clears every highlight.
        /// </summary>
        private void dataGridViewData_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Binder)))
            {
                Point pt = dataGridViewData.PointToClient(new Point(e.X, e.Y));

                if (dataGridViewData.Rows.Count > 0)
                {
                    int index = GetColumnIndexAt(dataGridViewData, pt);
                    if (index > -1)
                        e.Effect = e.AllowedEffect;
                    else
                        e.Effect = DragDropEffects.None;

                    if (_lastIndex == index)
                        return;
                    _lastIndex = index;

                    for (int indexCol = 0; indexCol < dataGridViewData.Columns.Count; indexCol++)
                    {
                        if (index == indexCol)
                            dataGridViewData.Columns[indexCol].DefaultCellStyle.BackColor = APSColors.MiddleBlue;
                        else
                            dataGridViewData.Columns[indexCol].DefaultCellStyle.BackColor = listViewDataFields.BackColor;
                    }

                }
                else
                    e.Effect = DragDropEffects.None;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Also called at the end of DragDrop. Resetting _lastIndex to -1 forces the next DragOver
        /// to repaint the highlight.
        /// </summary>
        private void dataGridViewData_DragLeave(object sender, EventArgs e)
        {
            for (int indexCol = 0; indexCol < dataGridViewData.Columns.Count; indexCol++)
                dataGridViewData.Columns[indexCol].DefaultCellStyle.BackColor = listViewDataFields.BackColor;
            _lastIndex = -1;
        }

        /// <summary>
        /// The dropped binder's Column is overwritten, and its list item is found by reference
        /// comparison with Tag. Nothing stops several binders from sharing one column.
        /// </summary>
        private void dataGridViewData_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Binder)))
            {
                Binder binder = (Binder)e.Data.GetData(typeof(Binder));
                Point pt = dataGridViewData.PointToClient(new Point(e.X, e.Y));

                int index = GetColumnIndexAt(dataGridViewData, pt);
                if (index > -1)
                {
                    binder.Column = index;
                    foreach (ListViewItem item in listViewDataFields.Items)
                        if (item.Tag == binder)
                        {
                            item.SubItems[1].Text = dataGridViewData.Columns[index].HeaderText;
                            item.BackColor = APSColors.MiddleBlue;
                            break;
                        }
                }
                dataGridViewData_DragLeave(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Unbind is enabled only when at least one selected item is currently bound.
        /// </summary>
        private void contextMenuStripDataFields_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            List<ListViewItem> selectedItems = new List<ListViewItem>();

            foreach (ListViewItem item in listViewDataFields.SelectedItems)
                if ((item.Tag is Binder) && (((Binder)item.Tag).Column > -1))
                    selectedItems.Add(item);

            unbindToolStripMenuItem.Enabled = (selectedItems.Count > 0);
        }

        /// <summary>
        /// Bound selected items are collected first, then each is reset to -1 with its text and
        /// colour cleared.
        /// </summary>
        private void unbindToolStripMenuItem_Click(object sender, EventArgs e)
        {
            List<ListViewItem> selectedItems = new List<ListViewItem>();

            foreach (ListViewItem item in listViewDataFields.SelectedItems)
                if ((item.Tag is Binder) && (((Binder)item.Tag).Column > -1))
                    selectedItems.Add(item);

            foreach (ListViewItem item in selectedItems)
            {
                ((Binder)item.Tag).Column = -1;
                item.SubItems[1].Text = string.Empty;
                item.BackColor = listViewDataFields.BackColor;
            }
        }

        /// <summary>
        /// Checks run in order: rows present, root folder loaded, required fields bound, at least
        /// one binding, parse errors, card codes. The first failure shows a message and returns.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (dataGridViewData.Rows.Count <= 0)
            {
                MessageBox.Show(rsNoData, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            IDFolder rootFolder = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // An exception while loading is shown here. rootFolder then stays null, so the
                // next check also reports that the root folder was not found.
                rootFolder = _database.LoadRootIDStromItem();
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (rootFolder == null)
            {
                MessageBox.Show(rsRootFolderNotFound, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A required field blocks the import only if its property's declaring type is among
            // the manager's bound types. bindingNotFound stays true only when every binder has
            // Column -1.
            var boundTypes = _im.BoundTypes;

            Cursor.Current = Cursors.WaitCursor;

            bool bindingNotFound = true;
            foreach (ListViewItem item in listViewDataFields.Items)
            {
                Binder binder = item.Tag as Binder;
                if (binder.Column > -1)
                    bindingNotFound = false;
                if (boundTypes.Contains(binder.Property.DeclaringType) && (binder.Column < 0) && binder.Required)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(string.Format("{0}: \"{1}\".", rsRequiredFieldNotBound, binder.Description), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            if (bindingNotFound)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(rsDataBindingNotFound, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Cleared before GetData because _im_CellImportError appends entries during the parse.
            // Any entry means at least one cell failed, and those cells are already highlighted.
            _importErrors.Clear();
            List<List<object>> data = _im.GetData();

            if (_importErrors.Count > 0)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(string.Format("{0}: \"{1}\"\r\n{2}", rsImportFailedWithMessage, rsCannotParseAllLines, rsAffectedCellsHiglighted), DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            bool idCardsCheckSuccessful = true;

            // Takes the column of the first list item, in sorted order, whose property type is
            // IDCard. It is used only for highlighting; at -1, bad rows still fail but no cell is
            // coloured.
            int idCardColumnIndex = -1;
            for (int item = 0; item < listViewDataFields.Items.Count; item++)
            {
                Binder binder = listViewDataFields.Items[item].Tag as Binder;
                if (binder.Property.PropertyType == typeof(IDCard))
                {
                    idCardColumnIndex = binder.Column;
                    break;
                }
            }

            // Each data row's first IDCard value is checked, and a Code reporting IsNull marks the
            // row as failed. Rows without a card pass. data[index] is matched to grid row index,
            // which assumes GetData returns one entry per grid row, in order.
            for (int index = 0; index < data.Count; index++)
            {
                IDCard card = null;
                foreach (object o in data[index])
                    if (o is IDCard)
                    {
                        card = o as IDCard;
                        break;
                    }
                if (card != null)
                {
                    if (card.Code.IsNull())
                    {
                        idCardsCheckSuccessful = false;
                        if (idCardColumnIndex > -1)
                            dataGridViewData.Rows[index].Cells[idCardColumnIndex].Style.BackColor = APSColors.LightOrange;
                    }
                }
            }

            if (!idCardsCheckSuccessful)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(string.Format("{0}: \"{1}\"\r\n{2}", rsImportFailedWithMessage, rsInvalidCardID, rsAffectedCellsHiglighted), DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A previous progress dialog is closed if visible and dropped. The new one has maximum
            // data.Count and starts at record 0.
            if (_progressDialog != null)
            {
                if (_progressDialog.Visible)
                    _progressDialog.DoClose();
                _progressDialog = null;
            }
            _progressDialog = new ProgressDialog(rsDataImport, string.Format(rsRecord, 0, data.Count), data.Count, false);

            var importThread = new ImportCSVThread(data, rootFolder, _database);
            importThread.OnException += new ImportCSVThread.ExceptionEventHandler(importThread_OnException);
            importThread.OnProgress += new ImportCSVThread.ProgressEventHandler(importThread_OnProgress);
            importThread.OnFinish += new ImportCSVThread.FinishEventHandler(importThread_OnFinish);

            // The thread is started before ShowDialog. ShowDialog then blocks until the finish or
            // exception handler calls DoClose.
            importThread.Start();

            _progressDialog.ShowDialog();
        }

        /// <summary>
        /// Raised on the import thread. When InvokeRequired is true, the call is re-sent to the UI
        /// thread with the same arguments and the worker waits for it. The count message appears
        /// only on success; an unsuccessful finish just closes the progress dialog.
        /// </summary>
        private void importThread_OnFinish(object sender, bool successful, int count)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ImportCSVThread.FinishEventHandler(importThread_OnFinish), new object[] { sender, successful, count });
                return;
            }

            if (_progressDialog != null)
            {
                _progressDialog.DoClose();
                _progressDialog = null;
            }

            if (successful)
                MessageBox.Show(string.Format(rsLinesSuccessfullyImported, count), DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// Example: value 7 with maximum 20 sets the bar to 7 and the message to "Record 7 from
        /// 20...".
        /// </summary>
        private void importThread_OnProgress(object sender, int value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ImportCSVThread.ProgressEventHandler(importThread_OnProgress), new object[] { sender, value });
                return;
            }

            if (_progressDialog != null)
            {
                _progressDialog.Value = value;
                _progressDialog.Message = string.Format(rsRecord, value, _progressDialog.Maximum);
            }
        }

        /// <summary>
        /// Closes the progress dialog and shows the exception message on a new line after the
        /// failure text.
        /// </summary>
        private void importThread_OnException(object sender, Exception exception)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ImportCSVThread.ExceptionEventHandler(importThread_OnException), new object[] { sender, exception });
                return;
            }

            if (_progressDialog != null)
            {
                _progressDialog.DoClose();
                _progressDialog = null;
            }

            MessageBox.Show(string.Format("{0}:{1}", rsImportFailedWithMessage, "\r\n" + exception.Message), DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows the sender's Tag as a hint only when it is a Button with a string Tag. Buttons
        /// without one show nothing.
        /// </summary>
        private void button_MouseEnter(object sender, EventArgs e)
        {
            if ((sender is Button) && (((Button)sender).Tag is string))
                ShowHint((string)((Button)sender).Tag);
        }

        private void button_MouseLeave(object sender, EventArgs e)
        {
            HideHint();
        }
    }
}
