/*
 * Shows a modal dialog where the user picks which export columns to read from the database,
 * previews the rows in a grid, and saves them as a separated text file or copies the selected rows
 * to the clipboard. The static Export method fills the column list and opens the dialog. The Load
 * handler then restores window placement, checked columns, separator, header, quoting and encoding
 * from the configuration section, and FormClosing writes the same keys back. Reading fills the
 * grid and records which columns were read, so that later check changes can show a strip saying
 * the displayed data no longer matches. The Bussy property locks the UI around each long
 * operation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using VallaFen.Utils;
using VallaFen.Database;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using VallaFen.Core;

namespace VallaFen.Dialogs
{
    public partial class ExportDialog : Form, ITranslatable
    {
        /// <summary>
        /// Column definitions passed in by Export; each list item's Tag points to one of these
        /// objects.
        /// </summary>
        private ExportColumns _columns;
        /// <summary>
        /// Database used by the read action; set by Export before the dialog is shown.
        /// </summary>
        private IDDatabase _database;
        private bool _bussy;
        /// <summary>
        /// Win32 RemoveMenu flag meaning the position argument is a zero-based item index rather
        /// than a command id.
        /// </summary>
        private const int MF_BYPOSITION = 0x400;

        [DllImport("User32")]
		private static extern int RemoveMenu(IntPtr hMenu, int nPosition, int wFlags);

		[DllImport("User32")]
		private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

		[DllImport("User32")]
		private static extern int GetMenuItemCount(IntPtr hWnd);

        /// <summary>
        /// Locks or unlocks the dialog around a read, save or copy. While busy, the marquee bar
        /// replaces the record count, and the read and save buttons and the columns/settings pane
        /// are disabled. The translate button follows them only when it is shown.
        /// </summary>
        private bool Bussy
        {
            get { return _bussy; }
            set
            {
                _bussy = value;
                toolStripProgressBar1.Visible = value;
                toolStripStatusLabelRecordsCount.Visible = !value;
                toolStripButtonExport.Enabled = !value;
                splitContainer2.Enabled = !value;
                // Save follows the read button's new state, so both toggle together.
                toolStripButtonSave.Enabled = toolStripButtonExport.Enabled;
                if (toolStripButtonTranslate.Visible)
                    toolStripButtonTranslate.Enabled = toolStripButtonExport.Enabled;

                if (value)
                {
                    // With bRevert false, GetSystemMenu returns the window menu's modifiable copy;
                    // the last entry is then removed by position.
                    IntPtr hMenu = GetSystemMenu(this.Handle, false);
                    int menuItemCount = GetMenuItemCount(hMenu);
                    RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);
                }
                else
                {
                    // Passing true asks Windows to restore the default window menu before the same
                    // last-position removal runs.
                    IntPtr hMenu = GetSystemMenu(this.Handle, true);
                    int menuItemCount = GetMenuItemCount(hMenu);
                    RemoveMenu(hMenu, menuItemCount - 1, MF_BYPOSITION);
                }

                // Pumps messages so the changed enabled states and the progress bar paint before
                // the blocking work starts.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Starting folder for the save dialog; overwritten from the config key LastExportDir and
        /// after each successful save.
        /// </summary>
        string _lastExportDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        /// <summary>
        /// Columns that were checked at the most recent read, in list order;
        /// EnableDifferentDataStrip compares the current checks against it.
        /// </summary>
        List<ExportColumn> _lastReadDataColumns = new List<ExportColumn>();

        /// <summary>
        /// Format for the status bar count; {0} receives the grid's row count.
        /// </summary>
        [Translatable]
        private static string rsRecordsCount = "{0} records";

        [Translatable]
        private static string rsSystemDefault = "System default";

        [Translatable]
        private static string rsNoDataToExport = "No data for export.";

        [Translatable]
        private static string rsCsvFilesFilter = "CSV files (*.csv)";

        /// <summary>
        /// InitializeComponent must run first because LoadStrings writes into controls it creates.
        /// </summary>
        public ExportDialog()
        {
            this.InitializeComponent();

            LoadStrings();

            this.toolStripButtonTranslate.Visible = TranslationManager.Manager.TranslationEnabled;

            // Sorted with DisplayMember set makes the encoding list appear alphabetical by the
            // EncodingInfo display name.
            comboBoxEncodings.Sorted = true;

            comboBoxEncodings.DisplayMember = "DisplayName";

            // Every encoding the runtime reports is offered; the Load handler and the radio
            // handler later select entries by comparing DisplayName.
            EncodingInfo[] encodings = Encoding.GetEncodings();
            foreach (EncodingInfo info in encodings)
            {
                comboBoxEncodings.Items.Add(info);
            }
        }

        /// <summary>
        /// Returns the translatable control names minus the ones whose text is built at run time
        /// (record count, system default label, translate button), so a translation would not
        /// overwrite formatted text.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(toolStripStatusLabelRecordsCount.Name);
            names.Remove(radioButtonSystemDefault.Name);
            names.Remove(toolStripButtonTranslate.Name);

            return names;
        }

        /// <summary>
        /// After the translation manager sets texts, the two runtime labels are rebuilt from the
        /// translated format strings. For example, a grid with 21 rows shows "21 records", and the
        /// system default radio shows the translated label followed by the default encoding name in
        /// parentheses.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            toolStripStatusLabelRecordsCount.Text = string.Format(rsRecordsCount, dataGridViewData.Rows.Count);
            radioButtonSystemDefault.Text = string.Format("{0} ({1})", rsSystemDefault, Encoding.Default.EncodingName);
        }

        /// <summary>
        /// Entry point: creates the dialog, binds the columns and database, fills the list and
        /// blocks until the user closes it. Items are added before ShowDialog so the Load handler
        /// can restore their check states.
        /// </summary>
        public static void Export(ExportColumns columns, IDDatabase database)
        {
            ExportDialog dialog = new ExportDialog();
            dialog._columns = columns;
            dialog._database = database;

            // Sorts the caller's column list in place, so the list view, grid column order and
            // saved keys all follow the sorted order.
            columns.Columns.Sort();

            List<ListViewItem> items = new List<ListViewItem>();

            foreach (ExportColumn column in columns.Columns)
            {
                ListViewItem item = new ListViewItem(column.DisplayName);
                item.Checked = column.Checked;
                // The Tag links each list item back to its ExportColumn; the read, save-settings
                // and difference logic all cast it back.
                item.Tag = column;
                items.Add(item);
            }

            dialog.listViewColumns.Items.AddRange(items.ToArray());

            dialog.ShowDialog();
        }

        /// <summary>
        /// Restores layout and settings from the configuration section. Missing keys keep the
        /// defaults: 800x600 at 0,0, Normal state.
        /// </summary>
        private void ExportDialog_Load(object sender, EventArgs e)
        {
            string windowState = "Normal";
            int top = 0;
            int left = 0;
            int width = 800;
            int height = 600;

            NameValueCollection section = ConfigurationFile.GetSection(this, this.Name);

            try
            {
                if (section["FormWindowState"] != null)
                    windowState = section["FormWindowState"];

                // A present but unparsable value falls back to 0 for position and 640x480 for
                // size, unlike the 800x600 used when the key is absent.
                if (section["Top"] != null)
                    if (!int.TryParse(section["Top"], out top))
                        top = 0;

                // No null check here: int.TryParse returns false for a missing key, so left also
                // ends up 0.
                if (!int.TryParse(section["Left"], out left))
                    left = 0;

                if (section["Width"] != null)
                    if (!int.TryParse(section["Width"], out width))
                        width = 640;

                if (section["Height"] != null)
                    if (!int.TryParse(section["Height"], out height))
                        height = 480;

                // The saved rectangle must lie wholly inside one screen's bounds. For example,
                // left 1900 with width 800 on a single 1920-pixel screen fails, and the form
                // resets to 0,0 and 640x480.
                Screen[] screens = Screen.AllScreens;
                Rectangle rect = new Rectangle(left, top, width, height);
                bool fits = false;
                for (int i = 0; i < screens.Length; i++)
                {
                    Rectangle screenRect = screens[i].Bounds;
                    if (screenRect.Contains(rect))
                    {
                        fits = true;
                        break;
                    }
                }

                if (!fits)
                {
                    top = 0;
                    left = 0;
                    width = 640;
                    height = 480;
                }

                // A saved Minimized state is ignored, so the dialog never opens minimized.
                if (Enum.IsDefined(typeof(FormWindowState), windowState))
                    if ((FormWindowState)Enum.Parse(typeof(FormWindowState), windowState) != FormWindowState.Minimized)
                        this.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), windowState);

                // A sizable form gets the saved size and position only in Normal state. A sizable
                // tool window always gets them, and any other border style gets only the position.
                if (this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.Sizable)
                {
                    if (this.WindowState == FormWindowState.Normal)
                    {
                        this.Width = width;
                        this.Height = height;
                        this.Top = top;
                        this.Left = left;
                    }
                }
                else if (this.FormBorderStyle == System.Windows.Forms.FormBorderStyle.SizableToolWindow)
                {
                    this.Width = width;
                    this.Height = height;
                    this.Top = top;
                    this.Left = left;
                }
                else
                {
                    this.Top = top;
                    this.Left = left;
                }

                foreach (ListViewItem item in this.listViewColumns.Items)
                {
                    // Older settings stored the check state under the raw column name; it is read
                    // only when the newer key is absent.
                    string columnKeyOld = ((ExportColumn)item.Tag).ColumnName;
                    // The key is "Column_" followed by the UTF-16LE bytes of the name as hex. For
                    // example, "Id" gives bytes 49 00 64 00 and the key "Column_49006400".
                    byte[] bytes = Encoding.Unicode.GetBytes(((ExportColumn)item.Tag).ColumnName);
                    string columnKey = "Column_";
                    for (int i = 0; i < bytes.Length; i++)
                        columnKey += bytes[i].ToString("X2");

                    bool itemChecked;
                    // When the new key exists but does not parse as a bool, the item keeps its
                    // current state and the old key is not consulted.
                    if (section[columnKey] != null)
                    {
                        if (bool.TryParse(section[columnKey], out itemChecked))
                            item.Checked = itemChecked;
                    }
                    else if (section[columnKeyOld] != null && bool.TryParse(section[columnKeyOld], out itemChecked))
                    {
                        item.Checked = itemChecked;
                    }
                }

                if (section["LastExportDir"] != null)
                    this._lastExportDir = section["LastExportDir"];

                if (section["ContainsHeader"] != null)
                {
                    bool containsHeader;
                    if (bool.TryParse(section["ContainsHeader"], out containsHeader))
                        checkBoxFirstLineContainsHeader.Checked = containsHeader;
                }

                if (section[checkBoxEncloseDataWithQuotes.Name] != null)
                {
                    bool enableDataWithQuotes;
                    if (bool.TryParse(section[checkBoxEncloseDataWithQuotes.Name], out enableDataWithQuotes))
                        checkBoxEncloseDataWithQuotes.Checked = enableDataWithQuotes;
                }

                // A missing SplitChar defaults to a comma. A stored value with none of the three
                // separators selects the semicolon, and ';' is tested first if several appear.
                string split =
                    section["SplitChar"] == null
                        ? ","
                        : section["SplitChar"];
                if (split.Contains(";"))
                    this.radioButtonSemicolon.Checked = true;
                else if (split.Contains(","))
                    this.radioButtonComma.Checked = true;
                else if (split.Contains("\t"))
                    this.radioButtonTab.Checked = true;
                else
                    this.radioButtonSemicolon.Checked = true;

                // The stored encoding is matched by DisplayName against the combo entries.
                string encoding = section["Encoding"];
                foreach (EncodingInfo encodingInfo in comboBoxEncodings.Items)
                {
                    if (encodingInfo.DisplayName == encoding)
                    {
                        comboBoxEncodings.SelectedItem = encodingInfo;
                        break;
                    }
                }

                // No match (key missing or unknown name) falls back to the Unicode radio and the
                // UTF-16 entry.
                if (comboBoxEncodings.SelectedItem == null)
                {
                    // Checking a radio fires radioButtonSystemDefault_CheckedChanged, which also
                    // selects the matching entry and enables or disables the combo.
                    radioButtonUnicode.Checked = true;
                    foreach (EncodingInfo encodingInfo in comboBoxEncodings.Items)
                    {
                        if (encodingInfo.DisplayName == Encoding.Unicode.EncodingName)
                        {
                            comboBoxEncodings.SelectedItem = encodingInfo;
                            break;
                        }
                    }
                }
                else
                {
                    // The radio is chosen from the restored entry, so a stored system default or
                    // Unicode encoding locks the combo again and any other leaves it editable
                    // under Other.
                    if ((comboBoxEncodings.SelectedItem as EncodingInfo).DisplayName == Encoding.Unicode.EncodingName)
                        radioButtonUnicode.Checked = true;
                    else if ((comboBoxEncodings.SelectedItem as EncodingInfo).DisplayName == Encoding.Default.EncodingName)
                        radioButtonSystemDefault.Checked = true;
                    else
                        radioButtonOther.Checked = true;
                }

                if (section[splitContainer1.Name] != null)
                {
                    int splitterDistance;
                    if (int.TryParse(section[splitContainer1.Name], out splitterDistance))
                        splitContainer1.SplitterDistance = splitterDistance;
                }

                if (section[splitContainer2.Name] != null)
                {
                    int splitterDistance;
                    if (int.TryParse(section[splitContainer2.Name], out splitterDistance))
                        splitContainer2.SplitterDistance = splitterDistance;
                }
            }
            catch (FormatException ex)
            {
                // A FormatException is reported to the user; any other exception is swallowed.
                // Either way the remaining restores in the try block are skipped.
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch
            { }

            // The ItemChecked handler is attached only after all check states are restored, so the
            // restore and the AddRange in Export do not trigger the button and difference logic.
            EnableReadDataButton();
            listViewColumns.ItemChecked += new ItemCheckedEventHandler(listViewColumns_ItemChecked);
        }

        /// <summary>
        /// Writes the current placement and settings under the same keys the Load handler reads.
        /// Column states are written only under the hex key form.
        /// </summary>
        private void ExportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection section = new NameValueCollection();
            section.Add("Top", this.Top.ToString());
            section.Add("Left", this.Left.ToString());
            section.Add("Width", this.Width.ToString());
            section.Add("Height", this.Height.ToString());
            section.Add("FormWindowState", this.WindowState.ToString());

            foreach (ListViewItem item in this.listViewColumns.Items)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(((ExportColumn)item.Tag).ColumnName);
                string columnKey = "Column_";
                for (int i = 0; i < bytes.Length; i++)
                    columnKey += bytes[i].ToString("X2");

                section.Add(columnKey, item.Checked.ToString());
            }

            section.Add(splitContainer1.Name, splitContainer1.SplitterDistance.ToString());
            section.Add(splitContainer2.Name, splitContainer2.SplitterDistance.ToString());

            section.Add("LastExportDir", _lastExportDir);

            section.Add("ContainsHeader", checkBoxFirstLineContainsHeader.Checked.ToString());
            section.Add(checkBoxEncloseDataWithQuotes.Name, checkBoxEncloseDataWithQuotes.Checked.ToString());

            // The separator is stored as the character itself; with no separator radio checked, a
            // semicolon is stored.
            if (this.radioButtonTab.Checked)
                section.Add("SplitChar", "\t");
            else if (this.radioButtonComma.Checked)
                section.Add("SplitChar", ",");
            else
                section.Add("SplitChar", ";");

            // The encoding key is skipped when nothing is selected, and Load then falls back to
            // Unicode.
            if (comboBoxEncodings.SelectedItem != null)
                section.Add("Encoding", (comboBoxEncodings.SelectedItem as EncodingInfo).DisplayName);

            ConfigurationFile.SetSection(this, this.Name, section);
        }

        /// <summary>
        /// Reads data for the checked columns into the grid; it is also the Click handler of the
        /// Refresh button on the difference strip.
        /// </summary>
        private void toolStripButtonExport_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.Bussy = true;

                _lastReadDataColumns.Clear();

                // Copies each item's check state onto its ExportColumn before the select command
                // is built, and remembers the checked columns for later difference checks.
                foreach (ListViewItem item in listViewColumns.Items)
                {
                    ((ExportColumn)item.Tag).Checked = item.Checked;
                    if (item.Checked)
                        _lastReadDataColumns.Add((ExportColumn)item.Tag);
                }

                string selectStatement = _columns.SelectString;
                
                // The query runs with an empty parameter list and returns one inner list of values
                // per row.
                List<List<object>> data = _database.GeneralSelect(_columns.SelectCommand(), new List<SqlParameter>());

                // The grid is hidden while it is cleared and refilled.
                dataGridViewData.Visible = false;

                dataGridViewData.Rows.Clear();
                dataGridViewData.Columns.Clear();

                // One grid column per checked column, named with its index in the full list. For
                // example, with columns 0 and 2 checked, the names are column_0 and column_2. Row
                // values are added positionally to these columns.
                for(int j = 0; j < _columns.Columns.Count; j++)
                    if (_columns.Columns[j].Checked)
                        dataGridViewData.Columns.Add(string.Format("column_{0}", j.ToString()), _columns.Columns[j].DisplayName);

                foreach (List<object> rowData in data)
                {
                    dataGridViewData.Rows.Add(rowData.ToArray());

                    // Pumps messages after each row so the window stays responsive during a long
                    // fill.
                    Application.DoEvents();
                }

                dataGridViewData.Visible = true;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK);
            }
            finally
            {
                // Runs even when the query fails, so the UI is always unlocked and the record
                // count reflects whatever rows the grid holds.
                this.Bussy = false;

                toolStripStatusLabelRecordsCount.Text = string.Format(rsRecordsCount, dataGridViewData.Rows.Count);

                Cursor.Current = Cursors.Default;
            }

            // Runs after the new read has replaced _lastReadDataColumns, so the difference strip
            // normally hides here.
            EnableDifferentDataStrip();
        }

        private void listViewColumns_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects every column item; it changes selection only, not check states.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                foreach (ListViewItem item in listViewColumns.Items)
                    item.Selected = true;
            }
        }

        /// <summary>
        /// Shared CheckedChanged handler for all three encoding radios. It fires for both the radio
        /// being unchecked and the one being checked, but it reads the current state, so both calls
        /// give the same result.
        /// </summary>
        private void radioButtonSystemDefault_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSystemDefault.Checked)
            {
                // System default selects the combo entry whose name equals the default encoding
                // and locks the combo.
                foreach (EncodingInfo eoncoding in comboBoxEncodings.Items)
                {
                    if (Encoding.Default.EncodingName == eoncoding.DisplayName)
                    {
                        comboBoxEncodings.SelectedItem = eoncoding;
                        break;
                    }
                }

                comboBoxEncodings.Enabled = false;
            }
            else if (radioButtonUnicode.Checked)
            {
                foreach (EncodingInfo eoncoding in comboBoxEncodings.Items)
                {
                    if (Encoding.Unicode.EncodingName == eoncoding.DisplayName)
                    {
                        comboBoxEncodings.SelectedItem = eoncoding;
                        break;
                    }
                }

                comboBoxEncodings.Enabled = false;
            }
            else
                comboBoxEncodings.Enabled = true;
        }

        /// <summary>
        /// Writes all grid rows to a file chosen by the user, using the selected separator,
        /// optional header line, quoting rule and encoding.
        /// </summary>
        private void toolStripButtonSave_Click(object sender, EventArgs e)
        {
            // With no rows read, a warning is shown and no file dialog opens.
            if (dataGridViewData.Rows.Count == 0)
            {
                MessageBox.Show(rsNoDataToExport, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.DefaultExt = ".csv";
            saveDialog.Filter = rsCsvFilesFilter + "|*.csv";
            if (_lastExportDir == string.Empty)
            {
                saveDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                saveDialog.InitialDirectory = _lastExportDir;
            }

            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder is remembered before writing, so it is kept even if the write
                // then fails.
                _lastExportDir = Path.GetDirectoryName(saveDialog.FileName);

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    this.Bussy = true;

                    // The selected EncodingInfo's Name is turned back into an Encoding for the
                    // writer.
                    Encoding fileEncoding = Encoding.GetEncoding(((EncodingInfo)comboBoxEncodings.SelectedItem).Name);

                    StreamWriter writer = new StreamWriter(saveDialog.FileName, false, fileEncoding, 1024);

                    string line = string.Empty;
                    // Semicolon is the default when neither comma nor tab is checked.
                    string splitChar = ";";
                    if (radioButtonComma.Checked)
                        splitChar = ",";
                    else if (radioButtonTab.Checked)
                        splitChar = "\t";
                    if (checkBoxFirstLineContainsHeader.Checked)
                    {
                        for (int i = 0; i < dataGridViewData.Columns.Count; i++)
                        {
                            if (i == 0)
                            {
                                // With quoting on, a field is wrapped only if it contains the
                                // separator, and inner quotes are doubled. For example, with ';'
                                // the text a;"b" is written as "a;""b""". Text without the
                                // separator is written as is, quotes included.
                                if (checkBoxEncloseDataWithQuotes.Checked)
                                {
                                    if (dataGridViewData.Columns[i].HeaderText.Contains(splitChar))
                                        line = "\"" + dataGridViewData.Columns[i].HeaderText.Replace("\"", "\"\"") + "\"";
                                    else
                                        line = dataGridViewData.Columns[i].HeaderText;
                                }
                                else
                                {
                                    line = dataGridViewData.Columns[i].HeaderText;
                                }
                            }
                            else if (checkBoxEncloseDataWithQuotes.Checked)
                            {
                                if (dataGridViewData.Columns[i].HeaderText.Contains(splitChar))
                                    line = string.Format("{0}{1}{2}", line, splitChar, "\"" + dataGridViewData.Columns[i].HeaderText.Replace("\"", "\"\"") + "\"");
                                else
                                    line = string.Format("{0}{1}{2}", line, splitChar, dataGridViewData.Columns[i].HeaderText);
                            }
                            else
                            {
                                line = string.Format("{0}{1}{2}", line, splitChar, dataGridViewData.Columns[i].HeaderText);
                            }
                        }
                        writer.WriteLine(line);
                    }

                    foreach (DataGridViewRow row in dataGridViewData.Rows)
                    {
                        line = string.Empty;
                        for (int i = 0; i < row.Cells.Count; i++)
                        {
                            // A cell whose Value is null makes ToString throw, which lands in the
                            // catch below.
                            string cellData = row.Cells[i].Value.ToString();
                            if (i == 0)
                            {
                                if (checkBoxEncloseDataWithQuotes.Checked)
                                {
                                    if (cellData.Contains(splitChar))
                                        line = "\"" + cellData.Replace("\"", "\"\"") + "\"";
                                    else
                                        line = cellData;
                                }
                                else
                                {
                                    line = cellData;
                                }
                            }
                            else if (checkBoxEncloseDataWithQuotes.Checked)
                            {
                                if (cellData.Contains(splitChar))
                                    line = string.Format("{0}{1}{2}", line, splitChar, "\"" + cellData.Replace("\"", "\"\"") + "\"");
                                else
                                    line = string.Format("{0}{1}{2}", line, splitChar, cellData);
                            }
                            else
                            {
                                line = string.Format("{0}{1}{2}", line, splitChar, cellData);
                            }
                        }
                        writer.WriteLine(line);
                    }

                    writer.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    this.Bussy = false;
                }
            }
        }

        private void toolStripButtonTranslate_Click(object sender, EventArgs e)
        {
            if (TranslationManager.Manager.TranslationEnabled)
                TranslationManager.Manager.Translate(this);
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Copying is offered only when at least one row is selected, so the clipboard text is
            // never empty.
            copySelectionToClipboardToolStripMenuItem.Enabled = dataGridViewData.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Copies only the selected grid rows to the clipboard, separated like the save. Unlike the
        /// save, no field is ever quoted.
        /// </summary>
        private void copySelectionToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                this.Bussy = true;

                StringBuilder clipboardText = new StringBuilder();

                string line = string.Empty;
                string splitChar = ";";
                if (radioButtonComma.Checked)
                    splitChar = ",";
                else if(radioButtonTab.Checked)
                    splitChar = "\t";
                if (checkBoxFirstLineContainsHeader.Checked)
                {
                    for (int i = 0; i < dataGridViewData.Columns.Count; i++)
                    {
                        if (i == 0)
                            line = dataGridViewData.Columns[i].HeaderText;
                        else
                            line = string.Format("{0}{1}{2}", line, splitChar, dataGridViewData.Columns[i].HeaderText);
                    }
                    clipboardText.AppendLine(line);
                }

                foreach (DataGridViewRow row in dataGridViewData.SelectedRows)
                {
                    line = string.Empty;
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        if (i == 0)
                            line = row.Cells[i].Value.ToString();
                        else
                            line = string.Format("{0}{1}{2}", line, splitChar, row.Cells[i].Value.ToString());
                    }
                    clipboardText.AppendLine(line);
                }

                Clipboard.SetText(clipboardText.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                this.Bussy = false;
            }
        }

        /// <summary>
        /// Each changed item raises ItemChecked, so the buttons and difference strip are
        /// recalculated per item.
        /// </summary>
        private void toolStripMenuItemCheckAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewColumns.Items)
                item.Checked = true;
        }

        private void toolStripMenuItemUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewColumns.Items)
                item.Checked = false;
        }

        /// <summary>
        /// Reading is possible only while at least one column is checked; both the toolbar button
        /// and the strip's Refresh button follow this.
        /// </summary>
        private void EnableReadDataButton()
        {
            bool isColumnChecked = false;

            foreach (ListViewItem item in this.listViewColumns.Items)
            {
                if (item.Checked)
                {
                    isColumnChecked = true;
                    break;
                }
            }

            toolStripButtonExport.Enabled = isColumnChecked;
            buttonReadData.Enabled = isColumnChecked;
        }

        /// <summary>
        /// Shows the strip when the grid holds rows and the checked columns differ from those last
        /// read. Each checked column must be found in a copy of the last-read list and is removed
        /// from it; any missing or leftover column counts as a difference. For example, read A,B
        /// then check A,C: C is missing. Read A,B then uncheck B: B is left over.
        /// </summary>
        private void EnableDifferentDataStrip()
        {
            List<ExportColumn> lastReadColumns = new List<ExportColumn>();
            foreach (ExportColumn readColumn in _lastReadDataColumns)
            {
                lastReadColumns.Add(readColumn);
            }

            bool isDifferent = false;
            // An empty grid never shows the strip, whatever is checked.
            if (dataGridViewData.Rows.Count > 0)
            {
                foreach (ListViewItem item in this.listViewColumns.Items)
                {
                    if (item.Checked)
                    {
                        if (lastReadColumns.Contains((ExportColumn)item.Tag))
                        {
                            lastReadColumns.Remove((ExportColumn)item.Tag);
                        }
                        else
                        {
                            isDifferent = true;
                            break;
                        }
                    }
                }

                if (isDifferent || lastReadColumns.Count > 0)
                    this.panelNoEventsFound.Visible = true;
                else
                    this.panelNoEventsFound.Visible = false;
            }
            else
            {
                this.panelNoEventsFound.Visible = false;
            }
        }

        private void listViewColumns_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            EnableReadDataButton();
            EnableDifferentDataStrip();
        }

        /// <summary>
        /// Keeps the single column as wide as the list's client area.
        /// </summary>
        private void listViewColumns_ClientSizeChanged(object sender, EventArgs e)
        {
            this.columnHeaderCulmns.Width = this.listViewColumns.ClientSize.Width;
        }
    }
}
