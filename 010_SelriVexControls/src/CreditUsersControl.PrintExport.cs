/*
 * Prints and exports the credit operations shown in this control, and handles the control's
 * smaller events. PrintResult asks for an output range, loads matching operations and builds an
 * XHTML page. It loads that page into an unparented WebBrowser. The system default printer and the
 * Internet Explorer page header and footer are changed for the print and restored afterwards.
 * Their earlier values are kept in _defaultPrinter, _ieHeader and _ieFooter, which
 * browser_DocumentCompleted or the catch block read back. ExportDataAsync hands the save to a
 * SaveCreditOperationsThread and shows a modal progress dialog; the thread's events reach the UI
 * thread through Invoke and share _progressDialog with it. Condition settings are read from and
 * written to the database as XML keyed by user and control type.
 */
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using RALLARIO.Winform.Sound;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    public partial class CreditUsersControl : UserControl, ITranslatable, IControl
    {
        /// <summary>
        /// Odešle informace o kreditních operacích na tiskárnu a zobrazí systémový dialog pro tisk
        /// </summary>
        public void PrintResult()
        {
            // Zobrazim dialog pro vyber rozsahu informaci k tisku a současné souhrnné informace
            SelectOutputRangeWithSummaryDialog.Results result = SelectOutputRangeWithSummaryDialog.ShowDialog(_lastOutputRange, true);

            #region Provede se načítání dat v závislosti na rozsahu
            // Natahaji informace, ktere budou k tisku ziskany podle zadanych podminek
            Cursor.Current = Cursors.WaitCursor;
            // Starts empty so the SummaryOnly choice, which loads nothing, yields no operations
            // table.
            List<CRKreditOperation> operations = new List<CRKreditOperation>();
            List<CRKreditWhereClause> whereClauses = new List<CRKreditWhereClause>();
            // One clause at index 0, built from the current _condition for the logged-in user;
            // _condition is dereferenced here, so it must already be set.
            whereClauses.Add(_condition.GetWhereClause(_database.LoggedInUser, 0));

            // Stanovim casovy interval pro zobrazeni vysledku
            DateTime dateFrom = new DateTime(2000, 1, 1);
            // These far-apart bounds act as an open range whenever TimePeriodFilterSetting matches
            // none of the cases below.
            DateTime dateTo = new DateTime(3000, 1, 1);

            // Relative periods end at midnight starting tomorrow, so today counts in full; if
            // today is day D, LastWeek gives D-6 at midnight up to D+1 at midnight, and LastDay
            // gives D at midnight up to D+1.
            switch (TimePeriodFilterSetting)
            {
                case IDDatabase.TimePeriodFilterSettings.LastDay:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddDays(-1);
                    break;
                case IDDatabase.TimePeriodFilterSettings.LastWeek:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddDays(-7);
                    break;
                case IDDatabase.TimePeriodFilterSettings.LastMonth:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    // AddMonths steps back one calendar month from tomorrow's midnight, so the
                    // span is 28 to 31 days depending on the month.
                    dateFrom = dateTo.AddMonths(-1);
                    break;
                case IDDatabase.TimePeriodFilterSettings.Custom:
                    // The picker values are used as they are, including their time of day.
                    dateFrom = this.dateTimePickerDateFrom.Value;
                    dateTo = this.dateTimePickerDateTo.Value;
                    break;
            }

            // Both item choices run the same query; whether the summary table is printed is
            // decided later when the HTML is built. Any other dialog result resets the cursor and
            // leaves without printing or remembering the choice.
            switch (result)
            {
                case SelectOutputRangeWithSummaryDialog.Results.FilteredItems:
                    operations = _database.GetCreditOperations(whereClauses, dateFrom, dateTo, _newCreditOperationsFirst,_operationTypes).ToList();
                    break;
                case SelectOutputRangeWithSummaryDialog.Results.FilteredItemsWithSummary:
                    operations = _database.GetCreditOperations(whereClauses, dateFrom, dateTo, _newCreditOperationsFirst,_operationTypes).ToList();
                    break;
                case SelectOutputRangeWithSummaryDialog.Results.SummaryOnly:
                    break;
                default:
                    Cursor.Current = Cursors.Default;
                    return;
            }
            // Stored only after a usable choice and passed back to the dialog as its preselection
            // the next time.
            _lastOutputRange = result;
            Cursor.Current = Cursors.Default;

            #endregion
            #region Samotný tisk
            // The current default printer and page setup are captured before anything is changed
            // so they can be put back; GetDefaultPrinterName gives null when no printer reports
            // itself as default.
            _defaultPrinter = GetDefaultPrinterName();
            string[] headerAndFooter = GetIEHeaderAndFooter();
            _ieHeader = headerAndFooter[0];
            _ieFooter = headerAndFooter[1];
            // Globalni nastavani pro vsechny nasledujici tisky
            PrintDialog printDialog = new PrintDialog();
            // The dialog is only used to choose a printer, so page ranges, selection and
            // print-to-file are switched off.
            printDialog.AllowCurrentPage = false;
            printDialog.AllowPrintToFile = false;
            printDialog.AllowSelection = false;
            printDialog.AllowSomePages = false;
            printDialog.UseEXDialog = true;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                PrinterSettings settings = printDialog.PrinterSettings;
                Cursor.Current = Cursors.WaitCursor;

                // WebBrowser.Print sends the page to the system default printer without a dialog,
                // so the printer picked in the dialog is made the system default until
                // browser_DocumentCompleted, or the catch below on failure, restores it. Only PrinterName is taken from the dialog
                // settings.
                SetDefaultPrinter(settings.PrinterName);
                // In Internet Explorer page setup codes, &w is the window title, here the title
                // element built below, and "&p / &P" is the page number over the page count.
                SetIEHeaderAndFooter("&w", "&p / &P");

                try
                {
                    StringBuilder sb = new StringBuilder();

                    // The page is XHTML 1.0 Transitional, with its language attribute taken from
                    // the active translation language in lower case.
                    sb.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                    sb.AppendLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                    sb.AppendLine(string.Format("<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{0}' lang='{0}'>", TranslationManager.Manager.ActiveLanguage.Code.ToLower()));
                    sb.AppendLine("<head>");

                    // labelSelectedUserValue.Tag has to hold an IDPerson; otherwise ToString
                    // throws, and the catch below restores the printer and page setup and shows
                    // the message.
                    sb.AppendLine(string.Format("<title>{0} ({1} - {2})</title>", (labelSelectedUserValue.Tag as IDPerson).ToString(), labelIntervalStartValue.Text, labelIntervaEndValue.Text));
                    // The stylesheet is the one held by SaveCreditOperationsThread, which keeps
                    // printed output styled like the HTML export.
                    sb.AppendLine(string.Format("<style type=\"text/css\">{0}</style>", SaveCreditOperationsThread._css));
                    sb.AppendLine("</head>");
                    sb.AppendLine("<body>");

                    sb.AppendLine("<h1>");
                    sb.AppendLine((labelSelectedUserValue.Tag as IDPerson).ToString());
                    sb.AppendLine("</h1>");
                    // The summary values are the texts already shown in the control's labels, not
                    // recomputed from the loaded operations.
                    if (result == SelectOutputRangeWithSummaryDialog.Results.SummaryOnly ||
                        result == SelectOutputRangeWithSummaryDialog.Results.FilteredItemsWithSummary)
                    {
                        sb.AppendLine("<h2>");
                        sb.AppendLine(labelSummaryHeader.Text);
                        sb.AppendLine("</h2>");
                        sb.AppendLine("<table class=\"Summary\">");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(labelIntervalStartHeader.Text);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<td>");
                        sb.AppendLine(labelIntervalStartValue.Text);
                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(labelIntervaEndHeader.Text);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<td>");
                        sb.AppendLine(labelIntervaEndValue.Text);
                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(labelStartingCreditHeader.Text);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<td>");
                        sb.AppendLine(labelStartingCreditValue.Text);
                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(labelPurchasedCreditHeader.Text);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<td>");
                        sb.AppendLine(labelPurchasedCreditValue.Text);
                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(labelPassageHeader.Text);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<td>");
                        sb.AppendLine(labelPassageValue.Text);
                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(labelEndingCreditHeader.Text);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<td>");
                        sb.AppendLine(labelEndingCreditValue.Text);
                        sb.AppendLine("</td>");
                        sb.AppendLine("</tr>");
                        sb.AppendLine("</table>");
                    }
                    // The header row is written only when rows exist. Each column is looked up by
                    // the name of its designer field, so each column's Name must match that field.
                    // Header texts come from the grid, so they follow its current translation.
                    if (operations.Count > 0)
                    {
                        sb.AppendLine("<h2>");
                        sb.AppendLine(rsCreditOperations);
                        sb.AppendLine("</h2>");
                        sb.AppendLine("<table class=\"credOps\">");
                        sb.AppendLine("<tr>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(columnLocked)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnCancelled)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnEntryDate)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnEntryTime)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnUser)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnOperation)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnChange)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnRemaining)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnOperator)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("<th>");
                        sb.AppendLine(dataGridViewCreditOperations.Columns[nameof(ColumnNote)].HeaderText);
                        sb.AppendLine("</th>");
                        sb.AppendLine("</tr>");
                    }

                    // FillCreditOperation runs on each operation before it is rendered, the same
                    // hook the export thread raises through OnFillCreditOperation.
                    foreach (CRKreditOperation operation in operations)
                    {
                        FillCreditOperation(operation);
                        sb.AppendLine(operation.ToHtmlTableRow());
                    }
                    // Closes the table only in the case where it was opened above.
                    if (operations.Count > 0)
                    {
                        sb.AppendLine("</table>");
                    }

                    sb.AppendLine("</body>");
                    sb.AppendLine("</html>");

                    // Loading DocumentText is asynchronous, so printing waits for
                    // DocumentCompleted; this method returns, and the cursor is reset, before the
                    // page is printed.
                    WebBrowser browser = new WebBrowser();
                    browser.DocumentCompleted += browser_DocumentCompleted;
                    browser.DocumentText = sb.ToString();

                    Cursor.Current = Cursors.Default;
                }
                catch (Exception ex)
                {
                    // When building the page fails, DocumentCompleted never runs, so the captured
                    // printer and header and footer are restored here instead.
                    Cursor.Current = Cursors.Default;
                    SetDefaultPrinter(_defaultPrinter);
                    SetIEHeaderAndFooter(_ieHeader, _ieFooter);
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            #endregion
        }

        /// <summary>
        /// Prints the loaded page, disposes the browser and then restores the printer and page
        /// setup captured in PrintResult. If no printer was default, _defaultPrinter is null, no
        /// printer name matches it, and the default stays on the chosen printer.
        /// </summary>
        void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            (sender as WebBrowser).Print();
            (sender as WebBrowser).Dispose();
            SetDefaultPrinter(_defaultPrinter);
            SetIEHeaderAndFooter(_ieHeader, _ieFooter);
        }

        /// <summary>
        /// Spusti thread, ktery bude ukladat operace na pozadí (nechceme zablokovat uživatele dlouhotrvajícím načítáním informací o kreditních operacích)
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="exportToHtml"></param>
        private void ExportDataAsync(string fileName, bool exportToHtml)
        {
            // kontrola,jestli už není dialog pro nalezení uživatele nebo jiné operace nebo jsou někde rozpracovaná data pro tisk
            if (_progressDialog != null)
            {
                // Any progress dialog still open from an earlier operation is closed before a new
                // one replaces it.
                _progressDialog.Close();
                _progressDialog = null;
            }

            // Vytvoreni nove filtrace pro aktualni filtraci
            List<CRKreditWhereClause> whereClauses = new List<CRKreditWhereClause>();
            int index = 0;
            // A single clause at index 0 from the current condition, as in PrintResult.
            whereClauses.Add(_condition.GetWhereClause(_database.LoggedInUser, index));
            index++;
           
            _progressDialog = new ProgressDialog();
            _progressDialog.Text = rsWaitWhileSavingFile;
            // The progress text starts with a count of 0; thread_OnProgress rewrites it as the
            // thread reports.
            _progressDialog.Message = string.Format(rsSavingCreditOperationsProgress, 0);
            _progressDialog.BreakQuestion = rsReallyBreakSavingOperations;

            // Duplikace objektu local Database pro pripad, ze se v prubehu vypisu ukonci aplikace a dojde k unlockingu
            IDDatabase threadDb = new IDDatabase(_database.ConnectionString, false);
            // The copy is given the same logged-in user as the control's own database object.
            threadDb.LoggedInUser = _database.LoggedInUser;
            DateTime dateFrom = new DateTime(2000, 1, 1);
            DateTime dateTo = new DateTime(3000, 1, 1);

            // Same range rules as in PrintResult, so printing and exporting cover the same
            // interval for the same filter setting.
            switch (TimePeriodFilterSetting)
            {
                case IDDatabase.TimePeriodFilterSettings.LastDay:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddDays(-1);
                    break;
                case IDDatabase.TimePeriodFilterSettings.LastWeek:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddDays(-7);
                    break;
                case IDDatabase.TimePeriodFilterSettings.LastMonth:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddMonths(-1);
                    break;
                case IDDatabase.TimePeriodFilterSettings.Custom:
                    dateFrom = dateTimePickerDateFrom.Value;
                    dateTo = dateTimePickerDateTo.Value;
                    break;
            }
            // The thread receives the delimiter, quoting, sort order, HTML flag and operation
            // types as they are at this moment.
            SaveCreditOperationsThread thread = new SaveCreditOperationsThread(
                dateFrom,
                dateTo,
                whereClauses,
                threadDb,
                fileName,
                _delimiter,
                _quoteStrings,
                _newCreditOperationsFirst,
                exportToHtml,
                _operationTypes);
            // Handlers are attached before Open so that events raised from the start are handled.
            thread.OnFillCreditOperation += thread_OnFillCreditOperation;
            thread.OnProgress += thread_OnProgress;
            thread.OnClose += thread_OnClose;

            thread.Open();

            // ShowDialog returns once the dialog closes, either through thread_OnClose, which also
            // sets _progressDialog to null, or by other means.
            _progressDialog.ShowDialog();

            // Provedena standardni cesta - tj. doslo k BreakThread a vypnuti dialogu, provede se diskonekt threadu
            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
                thread.Close();
            }
        }

        /// <summary>
        /// May be raised from the worker thread. Invoke reruns the handler on the UI thread and
        /// waits, and the return stops the worker-side call from touching the dialog. Clearing the
        /// field is what tells ExportDataAsync that the thread ended by itself.
        /// </summary>
        void thread_OnClose(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EventHandler(thread_OnClose), new object[] { sender, e });
                return;
            }
            if (_progressDialog != null)
            {
                _progressDialog.Close();
                _progressDialog = null;
            }
        }

        /// <summary>
        /// Marshalled to the UI thread in the same way as thread_OnClose; value is the count placed
        /// into rsSavingCreditOperationsProgress, and a dialog already closed is skipped.
        /// </summary>
        void thread_OnProgress(object sender, long value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new SaveCreditOperationsThread.ProgressEventHandler(thread_OnProgress), new object[] { sender, value });
                return;
            }
            if (_progressDialog != null)
            {
                _progressDialog.Message = string.Format(rsSavingCreditOperationsProgress, value);
            }
        }

        /// <summary>
        /// Runs on whichever thread raises the event, since no Invoke is done here.
        /// </summary>
        void thread_OnFillCreditOperation(object sender, CRKreditOperation e)
        {
            FillCreditOperation(e);
        }
        #region Events of context menu strip
        /// <summary>
        /// The three font size items pass straight to FontSizeAdd, FontSizeSubtract and
        /// FontSizeDefault.
        /// </summary>
        private void toolStripMenuItemFontSizeAdd_Click(object sender, EventArgs e)
        {
            FontSizeAdd();
        }

        private void toolStripMenuItemFontSizeSubtract_Click(object sender, EventArgs e)
        {
            FontSizeSubtract();
        }

        private void toolStripMenuItemFontSizeDefault_Click(object sender, EventArgs e)
        {
            FontSizeDefault();
        }


        /// <summary>
        /// Each size item is enabled only while the grid font can still move in that direction; at
        /// APSDefaults.MaxFontSize the add item is disabled, and at MinFontSize the subtract item
        /// is.
        /// </summary>
        private void contextMenuStripDataGridViewCreditOperations_Opening(object sender, CancelEventArgs e)
        {
            toolStripMenuItemFontSizeAdd.Enabled = dataGridViewCreditOperations.Font.Size < APSDefaults.MaxFontSize;
            toolStripMenuItemFontSizeSubtract.Enabled = dataGridViewCreditOperations.Font.Size > APSDefaults.MinFontSize;
        }

        #endregion
        /// <summary>
        /// Porovná aktuálnín nastavení podmínek s již zobrazenými. Vrací true v případě, že došlo ke změně
        /// </summary>
        /// <returns></returns>
        private bool ConditionChanged()
        {
            // The current UI state is read into a new condition by GetCondition and compared with
            // the one kept in panelSummaryContainer.Tag.
            CRKreditViewCondition newCondition = new CRKreditViewCondition();
            GetCondition(newCondition);

            if (panelSummaryContainer.Tag is CRKreditViewCondition)
            {
                CRKreditViewCondition oldCondition = (CRKreditViewCondition)panelSummaryContainer.Tag;
                // Only a CompareTo result of 1 counts as a change.
                return newCondition.CompareTo(oldCondition) == 1;
            }
            else
            {
                // With no stored condition, any non-empty condition counts as changed.
                return !newCondition.Empty;
            }
        }

        private void contextMenuStripDataGridViewCreditOperations_Click(object sender, EventArgs e)
        {

        }
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Work is done only when the pointer moves to a different cell or off the cells. HitTest
        /// reports -1 indices outside data cells, for example over headers.
        /// </summary>
        private void dataGridViewCreditOperations_MouseMove(object sender, MouseEventArgs e)
        {
            DataGridView.HitTestInfo hit = dataGridViewCreditOperations.HitTest(e.X, e.Y);

            if (_lastHitColumnIndex != hit.ColumnIndex ||
                _lastHitRowIndex != hit.RowIndex)
            {
                _lastHitColumnIndex = hit.ColumnIndex;
                _lastHitRowIndex = hit.RowIndex;

                // Both branches hide toolTip2, so the tooltip goes away on each change of hovered
                // cell.
                if (_lastHitColumnIndex > -1 && _lastHitRowIndex > -1)
                {
                    DataGridViewCell cell = dataGridViewCreditOperations.Rows[_lastHitRowIndex].Cells[_lastHitColumnIndex];
                    DataGridViewRow row = dataGridViewCreditOperations.Rows[cell.RowIndex];
                    CRKreditOperation rowObject = (CRKreditOperation)row.DataBoundItem;

                    toolTip2.Hide(dataGridViewCreditOperations);
                }
                else
                {
                    toolTip2.Hide(dataGridViewCreditOperations);
                }
            }
        }

        /// <summary>
        /// Načtení nastavení podmínek
        /// </summary>
        public void ReadUserSetting()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                // Nacteni filtracniho xml: CreditConditions do panelu souhrnu
                PersonSetting setting = _database.Load(_database.LoggedInUser.Id, this.GetType().FullName);

                if (setting != null)
                {
                    XmlDocument doc = setting.Xml;

                    if (doc != null)
                    {
                        // Only children of CreditConditions whose element name equals the
                        // CRKreditViewCondition type name are read; other nodes are ignored.
                        foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                        {
                            if (node.Name == "CreditConditions")
                            {
                                foreach (XmlNode childNode in node.ChildNodes)
                                {
                                    if (childNode.Name == typeof(CRKreditViewCondition).Name)
                                    {
                                        CRKreditViewCondition condition = new CRKreditViewCondition();
                                        condition.LoadFromXml(childNode);
                                        // Marked unchanged after loading, so a condition just read
                                        // is not treated as edited.
                                        condition.Changed = false;

                                        CreditViewConditionControl filterConditionControl = new CreditViewConditionControl();
                                        filterConditionControl.Condition = condition;
                                        // A control is added, docked to the top of
                                        // panelSummaryContainer, only when FillConditionStrings
                                        // returns true for it.
                                        if (FillConditionStrings(filterConditionControl, _operationTypes, _operators, _users) == true)
                                        {
                                            filterConditionControl.Dock = DockStyle.Top;
                                            panelSummaryContainer.Controls.Add(filterConditionControl);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading is shown to the user; the finally block restores the
                // cursor either way.
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Ulozeni nastaveni do XML v databazi
        /// </summary>
        public void WriteUserSetting()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                XmlDocument doc = new XmlDocument();
                // Builds a document with a Setting root element.
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><Setting></Setting>");

                // No conditions are appended, so the saved document holds an empty
                // CreditConditions element and ReadUserSetting then adds no condition controls.
                XmlNode recordNode = doc.CreateElement("CreditConditions");
                doc.DocumentElement.AppendChild(recordNode);
                // Ulozeni 
                _database.Save(new PersonSetting(_database.LoggedInUser.Id, this.GetType().FullName, doc));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Enumerates printers through WMI Win32_Printer and calls SetDefaultPrinter on the first
        /// whose name matches ignoring case, returning true. Returns false when none matches,
        /// including when the name is null.
        /// </summary>
        public static bool SetDefaultPrinter(string defaultPrinter)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            {
                using (ManagementObjectCollection objectCollection = searcher.Get())
                {
                    foreach (ManagementObject mo in objectCollection)
                    {
                        if (0 == String.Compare(mo["Name"].ToString(), defaultPrinter, true))
                        {
                            mo.InvokeMethod("SetDefaultPrinter", null, null);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the name of the first printer whose Default property is true, or null when none
        /// is.
        /// </summary>
        public static string GetDefaultPrinterName()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery("SELECT * FROM Win32_Printer"));

            foreach (ManagementObject printer in searcher.Get())
            {
                // The Default property is checked for null before being unboxed as bool.
                if (printer["Default"] != null && (bool)printer["Default"])
                {
                    return printer["Name"] as string;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a two-element array, header then footer, from the Internet Explorer page setup
        /// key.
        /// </summary>
        public static string[] GetIEHeaderAndFooter()
        {
            string[] headerAndFooter = { String.Empty, String.Empty };
            try
            {
                const string PAGE_SETUP = "Software\\\\Microsoft\\\\Internet Explorer\\\\PageSetup";
                Microsoft.Win32.RegistryKey pageSetupKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PAGE_SETUP, false);

                // When the user key is missing, the machine-wide key is used. Both are opened
                // read-only.
                if (pageSetupKey == null)
                {
                    pageSetupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PAGE_SETUP, false);
                }
                if (pageSetupKey == null)
                {
                    // With neither key present, both entries stay empty strings.
                    return headerAndFooter;
                }

                // Index 0 holds the header and index 1 the footer, the order PrintResult reads
                // them in. A missing value gives an empty string.
                headerAndFooter[0] = (string)pageSetupKey.GetValue("header", String.Empty);
                headerAndFooter[1] = (string)pageSetupKey.GetValue("footer", String.Empty);
                pageSetupKey.Close();
            }
            catch
            {
                // Errors are rethrown unchanged; PrintResult calls this method outside its try
                // block, so they reach PrintResult's caller.
                throw;
            }

            return headerAndFooter;
        }

        /// <summary>
        /// Writes both values to the page setup key, preferring the current user's key over the
        /// machine key.
        /// </summary>
        public static void SetIEHeaderAndFooter(string header, string footer)
        {
            const string PAGE_SETUP = "Software\\\\Microsoft\\\\Internet Explorer\\\\PageSetup";
            Microsoft.Win32.RegistryKey pageSetupKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PAGE_SETUP, true);

            if (pageSetupKey == null)
            {
                // Access errors when opening the machine key are ignored, which leaves the key
                // null.
                try { pageSetupKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(PAGE_SETUP, true); }
                catch (System.Security.SecurityException) { }
                catch (UnauthorizedAccessException) { }
            }
            if (pageSetupKey == null)
            {
                // Without a writable key, the method returns without writing anything.
                return;
            }

            pageSetupKey.SetValue("header", header);
            pageSetupKey.SetValue("footer", footer);
            pageSetupKey.Close();
        }

        private void selectColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the column chooser for the credit operations grid.
            DataGridViewColumnsDlg.ShowDialog(rsCreditOperationsListColumns, dataGridViewCreditOperations);
        }

        private void pictureBoxUserAutocompleteFilter_Click(object sender, EventArgs e)
        {
            // The popup's screen position is computed from the text box so it opens just below it.
            Point screenPoint = textBoxUser.PointToScreen(new Point(0, textBoxUser.Location.Y + textBoxUser.Size.Height));

            // The popup rectangle is the text box width plus the filter icon width plus one,
            // shifted 1 pixel left and 2 pixels up; residents, visitors and deleted users are
            // offered, with the last choice preselected.
            SelectUserAutocompleteOptionsDialog.Options options = SelectUserAutocompleteOptionsDialog.Show(
                new Rectangle(screenPoint.X - 1, screenPoint.Y - 2, textBoxUser.Width + pictureBoxUserAutocompleteFilter.Width + 1, 0),
                SelectUserAutocompleteOptionsDialog.Options.Residents | SelectUserAutocompleteOptionsDialog.Options.Visitors | SelectUserAutocompleteOptionsDialog.Options.Deleted,
                _lastUserAutocompleteOptions);
            // Options are stored and the filter data refreshed only when Cancel is not set and the
            // options differ from the last ones.
            if (((options & SelectUserAutocompleteOptionsDialog.Options.Cancel) != SelectUserAutocompleteOptionsDialog.Options.Cancel) && options != _lastUserAutocompleteOptions)
            {
                _lastUserAutocompleteOptions = options;
                RefreshFilterData();
            }
        }

        private void timerCardRead_Tick(object sender, EventArgs e)
        {
            // Stopped first so that each Start produces a single call to EnvironmentConnected.
            timerCardRead.Stop();
            EnvironmentConnected();
        }

        private void pictureBoxMicroreaderStatus_Click(object sender, EventArgs e)
        {
            // A click reconnects only when _connectMicroreader is set.
            if (_connectMicroreader)
            {
                ReconnectMicroreader();
            }
        }

        private void dateTimePickerDateFrom_ValueChanged(object sender, EventArgs e)
        {
            // Refreshes only once _condition exists, which skips value changes made before it is
            // set.
            if (_condition != null)
            {
                RefreshCreditOperations();
            }
        }

        private void dateTimePickerDateTo_ValueChanged(object sender, EventArgs e)
        {
            if (_condition != null)
            {

                RefreshCreditOperations();
            }
        }

        private void textBoxUser_Leave(object sender, EventArgs e)
        {
            // Refreshes when no person is selected or the selected person's Id differs from
            // _condition.IdUser, so leaving the box unchanged does not reload.
            if (_condition != null)
            {
                if (labelSelectedUserValue.Tag != null)
                {
                    if ((labelSelectedUserValue.Tag as IDPerson).Id != _condition.IdUser)
                    {
                        RefreshCreditOperations();
                    }
                }
                else
                {
                    RefreshCreditOperations();
                }
            }
        }

        /// <summary>
        /// Rewrites OperationText on every row bound to a CRKreditOperation from the description of
        /// its operation type id; rows bound to anything else are skipped.
        /// </summary>
        internal static void ReloadDataGridTranslatableStrings(DataGridView dataGridViewCreditOperations)
        {
            foreach (DataGridViewRow area in dataGridViewCreditOperations.Rows)
            {
                if (area.DataBoundItem is CRKreditOperation)
                {
                    (area.DataBoundItem as CRKreditOperation).OperationText = CRKreditOperationType.GetDescription((area.DataBoundItem as CRKreditOperation).IdKreditTypOperace);
                }
            }
        }

        private void toolStripMenuItemChangeNote_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected, and reloads the list only when Edit
            // returns true.
            if (dataGridViewCreditOperations.SelectedRows.Count == 1)
            {
                CRKreditOperation cro = (CRKreditOperation)dataGridViewCreditOperations.SelectedRows[0].DataBoundItem;

                if (crKreditChangeNoteDlg.Edit(_database, cro.IdKreditOperace, cro.UserText, string.Format("{0} ({1})", cro.TypOperace.Nazev, cro.GetZmenaKreditu), cro.Poznamka))
                {
                    RefreshCreditOperations();
                }
            }
        }

        private void toolStripMenuItemDeleteNote_Click(object sender, EventArgs e)
        {
            if (dataGridViewCreditOperations.SelectedRows.Count == 1)
            {
                // The confirmation shows the current note; on Yes the note is set to an empty
                // string and the list is reloaded.
                if (DialogResult.Yes == ExtendedMessageBox.Show(string.Format(rsReallyDeleteNote, (dataGridViewCreditOperations.SelectedRows[0].DataBoundItem as CRKreditOperation).Poznamka), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, true, false, false, Owner))
                {
                    _database.ChangeCROperationNote((dataGridViewCreditOperations.SelectedRows[0].DataBoundItem as CRKreditOperation).IdKreditOperace, string.Empty);
                    RefreshCreditOperations();
                }
            }
        }

        /// <summary>
        /// Disposes the designer components container when disposing, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
