/*
 * Loads one user's credit operations into a grid, page by page, through a background
 * CreditOperationsThread, and exports them to an HTML file. RefreshCreditOperations works out the
 * date range, fills the summary labels with direct database calls, replaces any earlier thread and
 * asks for page 0. The thread's events arrive off the UI thread and are re-dispatched with Invoke
 * before they touch controls. The page handler binds the page, restores the previous selection and
 * sets the paging buttons. FillCreditOperation resolves display text from the cached
 * _operationTypes, _users and _operators dictionaries for both the grid and the export, and
 * SaveResult reuses the summary labels written by the last refresh.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VallaFen.Core;
using System.IO;
using VallaFen.Database;
using RALLARIO.Winform.Translations;
using System.Resources;
using RALLARIO.Winform.Configuration;
using SelriVex.Dialogs;

namespace SelriVex.Controls
{
    public partial class CreditUsersControl : UserControl, ITranslatable, SelriVex.Controls.IControl
    {
        /// <summary>
        /// Detaches all four handlers before closing, so a thread being discarded can no longer
        /// push pages or errors into the grid. Setting _thread to null makes
        /// EnablePreviousNextButtons disable paging. It does nothing when no thread exists, so
        /// callers need not check first.
        /// </summary>
        private void CloseThread()
        {
            if(_thread != null)
            {
                _thread.OnPage -= _thread_OnPage;
                _thread.OnDataRead -= _thread_OnDataRead;
                _thread.OnPageRead -= _thread_OnPageRead;
                _thread.OnException -= _thread_OnException;
                _thread.Close();
                _thread = null;
            }
        }
        /// <summary>
        /// Rebuilds the whole view for the user in textBoxUser.Tag and the current filter
        /// condition. Without a condition it only shows a message and returns, leaving the grid,
        /// labels and any running thread untouched.
        /// </summary>
        public void RefreshCreditOperations()
        {
            if(_condition == null)
            {
                ExtendedMessageBox.Show(rsNoUserSelectedMessage, rsNoUserSelectedTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    true, false, false, Owner);
                return;
            }
            panelRefresh.Visible = false;
            // Collects distinct rows from the selected cells, because several selected cells in
            // one row would otherwise add that row several times.
            List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
            foreach (DataGridViewCell cell in dataGridViewCreditOperations.SelectedCells)
            {
                if (!selectedRows.Contains(cell.OwningRow))
                {
                    selectedRows.Add(cell.OwningRow);
                }
            }

            if (selectedRows.Count == 1) // Pokud je vybrána právě jedna věta
            {
                // The timestamp is kept so that _thread_OnPage can select the row with the same
                // DatumACas again once the new page arrives. With zero or several rows selected,
                // the previously remembered timestamp stays in place.
                CRKreditOperation final = selectedRows[0].DataBoundItem as CRKreditOperation;
                _lastSelectedCreditOperationDateTime = final.DatumACas;
            }
            // The old thread must be closed before the new one is created, or its late events
            // could bind a stale page over the new results.
            CloseThread();
            List<CRKreditWhereClause> clauses = new List<CRKreditWhereClause>();
            clauses.Add(_condition.GetWhereClause(_database.LoggedInUser, 0));

            // Calling the size handler directly centres the progress bar for the current layout
            // before it becomes visible.
            splitContainerCreditOperationsHorizontal_Panel1_SizeChanged(this, new EventArgs());

            // Unbinding the grid and raising DisableSaveMenuItem means nothing from the previous
            // result can be saved while the new data loads. Hiding the grid is what the
            // VisibleChanged handler below turns into DisableRefreshButton.
            dataGridViewCreditOperations.DataSource = null;
            if(DisableSaveMenuItem != null)
            {
                DisableSaveMenuItem(this, new EventArgs());
            }
            dataGridViewCreditOperations.Visible = false;
            progressBar1.Visible = true;
            // These wide defaults apply to any filter setting the switch does not list.
            DateTime dateFrom = new DateTime(2000, 1, 1);
            DateTime dateTo = new DateTime(3000, 1, 1);
            // Relative periods end at the next midnight, so today is fully included. If it is the
            // 31st, LastDay gives dateTo as the 1st at 00:00 and dateFrom as the 31st at 00:00.
            // LastWeek covers seven whole days. LastMonth uses AddMonths, which clamps the day, so
            // its length follows the calendar. Custom takes the pickers' values including their
            // time part.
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
            // The person is copied to the label's Tag. SelectionChanged and SaveResult then work
            // with the user whose data is shown, even if textBoxUser changes afterwards.
            labelSelectedUserValue.Text = (textBoxUser.Tag as IDPerson).ToString();
            labelSelectedUserValue.Tag = textBoxUser.Tag;
            // A deleted user is marked with a suffix and red text on both the name and the actual
            // credit.
            if ((labelSelectedUserValue.Tag as IDPerson).Deleted)
            {
                labelSelectedUserValue.Text += $" ({rsUserDeleted})";
                labelSelectedUserValue.ForeColor = Color.Red;
                labelActualCreditValue.ForeColor = Color.Red;
            }
            else
            {
                labelSelectedUserValue.ForeColor = Color.Black;
                labelActualCreditValue.ForeColor = Color.Black;
            }
            labelIntervalStartValue.Text = dateFrom.ToString();
            labelIntervaEndValue.Text = dateTo.ToString();
            // Each summary value is a separate synchronous database call on the UI thread, made
            // before paging starts. Start and end credit are balances at the two range bounds.
            // Used and purchased credit are totals inside the range. The actual credit is not tied
            // to the range at all.
            labelStartingCreditValue.Text = _database.GetUserCreditStatusAtDateTime(
                (textBoxUser.Tag as IDPerson).Id,
                dateFrom).ToString();
            labelEndingCreditValue.Text = _database.GetUserCreditStatusAtDateTime(
                (textBoxUser.Tag as IDPerson).Id,
                dateTo).ToString();
            labelActualCreditValue.Text = _database.GetKreditActualValue(
                (textBoxUser.Tag as IDPerson).Id).ToString();
            labelPassageValue.Text = _database.GetUserUsedCreditFromTo(
                (textBoxUser.Tag as IDPerson).Id,
                dateFrom, dateTo).ToString();
            labelPurchasedCreditValue.Text = _database.GetUserPurchasedCreditFromTo(
                (textBoxUser.Tag as IDPerson).Id,
                dateFrom, dateTo).ToString();
            // Actions are enabled only for a user who is not deleted. Using credit also needs a
            // positive current balance, and that balance is queried again here rather than parsed
            // from the label.
            if (!(labelSelectedUserValue.Tag as IDPerson).Deleted)
            {
                _buttonLockUser.Enabled = true;
                _buttonSellCredit.Enabled = true;
                _buttonUseCredit.Enabled = _database.GetKreditActualValue(
                    (textBoxUser.Tag as IDPerson).Id) > 0;
            }
            else
            {
                _buttonLockUser.Enabled = false;
                _buttonSellCredit.Enabled = false;
                _buttonUseCredit.Enabled = false;
            }

            // All handlers are subscribed before Open and GetPage(0), so the first page's events
            // cannot be missed.
            _thread = new CreditOperationsThread(dateFrom, dateTo, clauses, _database, _pageSize, _newCreditOperationsFirst, _operationTypes);
            _thread.OnPage += _thread_OnPage;
            _thread.OnDataRead += _thread_OnDataRead;
            _thread.OnPageRead += _thread_OnPageRead;
            _thread.OnException += _thread_OnException;
            _thread.Open();
            _thread.GetPage(0);
        }

        /// <summary>
        /// When called from the worker thread, Invoke re-enters this method on the UI thread with
        /// the same arguments, and the return keeps the body from running twice. The thread is
        /// closed, the grid is shown again and the error text is displayed.
        /// </summary>
        private void _thread_OnException(object sender, Exception exception)
        {
            if (InvokeRequired)
            {
                Invoke(new CreditOperationsThread.ExceptionEventHandler(_thread_OnException), new object[] { sender, exception });
                return;
            }
            CloseThread();
            progressBar1.Visible = false;
            dataGridViewCreditOperations.Visible = true;
            MessageBox.Show(exception.Message, DiaText.ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        /// <summary>
        /// Restores the grid and the paging buttons after the thread reports that a page was read,
        /// using the same UI-thread hop as the other handlers.
        /// </summary>
        private void _thread_OnPageRead(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(_thread_OnPageRead), new object[] { sender, e });
                return;
            }
            progressBar1.Visible = false;
            dataGridViewCreditOperations.Visible = true;
            EnablePreviousNextButtons((CreditOperationsThread)sender);
        }

        /// <summary>
        /// Same reset as _thread_OnPageRead, for the thread's data-read event.
        /// </summary>
        private void _thread_OnDataRead(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke(new EventHandler(_thread_OnDataRead), new object[] { sender, e });
                return;
            }
            progressBar1.Visible = false;
            dataGridViewCreditOperations.Visible = true;
            EnablePreviousNextButtons((CreditOperationsThread)sender);
        }

        /// <summary>
        /// Receives one page of operations and binds that list directly as the grid's data source.
        /// </summary>
        private void _thread_OnPage(object sender, List<CRKreditOperation> page)
        {
            if (InvokeRequired)
            {
                Invoke(new CreditOperationsThread.PageReadEventHandler(_thread_OnPage), new object[] { sender, page });
                return;
            }
            // Exceptions are shown here rather than thrown back through the Invoke call to the
            // worker thread.
            try
            {
                progressBar1.Visible = false;
                dataGridViewCreditOperations.Visible = true;
                bool lastCellToBeSelected = false;
                // Display texts are filled in before binding so the grid shows resolved names. The
                // loop also notes whether the remembered timestamp appears anywhere on this page.
                foreach (var credOp in page)
                {
                    FillCreditOperation(credOp);
                    if (credOp.DatumACas == _lastSelectedCreditOperationDateTime) lastCellToBeSelected = true;
                }
                dataGridViewCreditOperations.DataSource = page;
                // Saving is offered only for a non-empty page. An empty page shows the "no
                // operations" panel instead.
                if (page.Count > 0)
                {
                    if (EnableSaveMenuItem != null)
                    {
                        EnableSaveMenuItem(this, new EventArgs());
                    }
                    panelNoCreditOperationsFound.Visible = false;
                }
                else
                {
                    if (DisableSaveMenuItem != null)
                    {
                        DisableSaveMenuItem(this, new EventArgs());
                    }
                    panelNoCreditOperationsFound.Visible = true;
                }
                // The match is by DatumACas alone, so when two operations share a timestamp, the
                // first such row in grid order becomes the current cell.
                if (lastCellToBeSelected)
                {
                    foreach (DataGridViewRow row in dataGridViewCreditOperations.Rows)
                    {
                        if (((row.DataBoundItem as CRKreditOperation).DatumACas == _lastSelectedCreditOperationDateTime))
                        {
                            dataGridViewCreditOperations.CurrentCell = row.Cells[0];
                            break;
                        }
                    }
                }
                EnablePreviousNextButtons((CreditOperationsThread)sender);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Reads the _thread field, so once CloseThread has run both buttons are disabled. For
        /// example, with PagesLoaded 3, page 0 enables only Next, page 1 enables both, and page 2
        /// enables only Previous.
        /// </summary>
        private void EnablePreviousNextButtons(CreditOperationsThread thread)
        {
            if (_thread != null)
            {
                _buttonPreviousPage.Enabled = _thread.CurrentPage > 0;
                _buttonNextPage.Enabled = _thread.CurrentPage < _thread.PagesLoaded - 1;
            }
            else
            {
                _buttonPreviousPage.Enabled = false;
                _buttonNextPage.Enabled = false;
            }
        }

        /// <summary>
        /// Each text is filled only when the matching string property is empty and the id exists in
        /// the cached dictionary, and the matching Found flag is set with it. For the user, an
        /// Id_User of zero or less is skipped.
        /// </summary>
        private void FillCreditOperation(CRKreditOperation credOp)
        {
            try
            {
                if (credOp.OperationString == string.Empty && _operationTypes.ContainsKey(credOp.Id_Operation))
                {
                    credOp.OperationText = _operationTypes[credOp.Id_Operation].Nazev;
                    credOp.OperationFound = true;
                }
                if (credOp.Id_User > 0 && credOp.UserString == string.Empty && _users.ContainsKey(credOp.Id_User))
                {
                    credOp.UserText = _users[credOp.Id_User].ToString();
                    credOp.UserFound = true;
                }
                if (credOp.OperatorString == string.Empty && _operators.ContainsKey(credOp.IdOperator))
                {
                    credOp.OperatorText = _operators[credOp.IdOperator].ToString();
                    credOp.OperatorFound = true;
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Centres the progress bar within the container, below the filter panel when that panel is
        /// visible. For example, with a client height of 400, a filter height of 100 and a bar
        /// height of 20, Top = (400 - 100 - 20) / 2 + 100 = 240. The bar takes half the client
        /// width.
        /// </summary>
        private void splitContainerCreditOperationsHorizontal_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (panelFilterContainer.Visible)
            {
                progressBar1.Top = (panelCreditOperationsContainer.ClientSize.Height - panelFilterContainer.Height - progressBar1.Height) / 2 + panelFilterContainer.Height;
            }
            else
            {
                progressBar1.Top = (panelCreditOperationsContainer.ClientSize.Height - progressBar1.Height) / 2;
            }
            progressBar1.Width = panelCreditOperationsContainer.ClientSize.Width / 2;
            progressBar1.Left = (panelCreditOperationsContainer.Width - progressBar1.Width) / 2;
        }
        /// <summary>
        /// The grid is hidden while loading and shown when a thread event arrives, so its
        /// visibility drives whether refresh is offered.
        /// </summary>
        private void dataGridViewCreditOperations_VisibleChanged(object sender, EventArgs e)
        {
            if (dataGridViewCreditOperations.Visible)
            {
                if (EnableRefreshButton != null)
                {
                    EnableRefreshButton(this, new EventArgs());
                }
            }
            else
            {
                if (DisableRefreshButton != null)
                {
                    DisableRefreshButton(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Colours are taken from the bound operation each time the row is painted, so they follow
        /// the operation's state without a separate restyling pass.
        /// </summary>
        private void dataGridViewCreditOperations_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            CRKreditOperation operation = ((CRKreditOperation)dataGridViewCreditOperations.Rows[e.RowIndex].DataBoundItem);
            dataGridViewCreditOperations.Rows[e.RowIndex].DefaultCellStyle.BackColor = operation.GetDataGridViewBackColor();
            dataGridViewCreditOperations.Rows[e.RowIndex].DefaultCellStyle.ForeColor = operation.GetDataGridViewForeColor();
        }

        private void dataGridViewCreditOperations_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
        }

        private void dataGridViewCreditOperations_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void SelectRowIfNotVisible()
        {
        }
        /// <summary>
        /// Only a single fully selected row counts, because SelectedRows ignores cells selected on
        /// their own. Cancelling needs a user who is not deleted and an operation that is not
        /// archived, not already cancelled and of a cancelable type. Notes can be edited or deleted
        /// for any non-archived operation. A deleted user, or any other selection count, disables
        /// all three items.
        /// </summary>
        private void dataGridViewCreditOperations_SelectionChanged(object sender, EventArgs e)
        {
            bool cancelAble = false;
            bool noteAble = false;
            if (!(labelSelectedUserValue.Tag as IDPerson).Deleted && dataGridViewCreditOperations.SelectedRows.Count == 1)
            {
                CRKreditOperation selectedOperation = (CRKreditOperation)dataGridViewCreditOperations.SelectedRows[0].DataBoundItem;
                if (!selectedOperation.IsArchived
                    && !selectedOperation.IsCancelled
                    && selectedOperation.TypOperace.IsCancelAble)
                {
                    cancelAble = true;
                }
                if (selectedOperation.IsArchived)
                {
                    noteAble = false;
                }
                else
                {
                    noteAble = true;
                }
            }
            _buttonCancelOperation.Enabled = cancelAble;
            toolStripMenuItemChangeNote.Enabled = noteAble;
            toolStripMenuItemDeleteNote.Enabled = noteAble;
        }
        /// <summary>
        /// Resolves the display strings of the control's condition from the dictionaries and
        /// returns false when a positive id is not found. A missing operation type or operator
        /// returns at once, so later strings stay unset and the condition is not written back. A
        /// missing user still writes the condition back but returns false. Ids of zero or less that
        /// are not found become -1 and show rsAll. For example, IdOperator 0 gives rsAll and -1,
        /// while IdOperator 5 with no entry returns false.
        /// </summary>
        internal static bool FillConditionStrings(CreditViewConditionControl control, Dictionary<int, CRKreditOperationType> _operationTypes, Dictionary<int, IDPerson> _operators, Dictionary<int, IDPerson> _users)
        {
            bool result = true;
            CRKreditViewCondition condition = control.Condition;
            if (_operationTypes.ContainsKey(condition.IdOperationType))
            {
                condition.OperationTypeString = _operationTypes[condition.IdOperationType].Nazev;
            }
            else
            {
                condition.OperationTypeString = rsAll;
                if (condition.IdOperationType > 0)
                {
                    return false;
                }
                condition.IdOperationType = -1;
            }
            if (_operators.ContainsKey(condition.IdOperator))
            {
                condition.OperatorString = _operators[condition.IdOperator].ToString();
            }
            else
            {
                condition.OperatorString = rsAll;
                if (condition.IdOperator > 0)
                {
                    return false;
                }
                condition.IdOperator = -1;
            }
            bool userFound = false;
            // The user is found by scanning the dictionary for a matching key, and the name is
            // built as surname then name. An IdUser of zero or less leaves UserString as it was.
            if (condition.IdUser > 0)
            {
                foreach (var user in _users)
                {
                    if (user.Key == condition.IdUser)
                    {
                        userFound = true;
                        condition.UserString = user.Value.Surname + " " + user.Value.Name;
                        break;
                    }
                }
                if (!userFound)
                {
                    result = false;
                }
            }

            // The condition is read into a local, updated and assigned back. The control therefore
            // receives the changes through its Condition setter, marked as unchanged.
            condition.Changed = false;
            control.Condition = condition;
            return result;
        }

        /// <summary>
        /// Asks which range to export, starting from the previous choice, then writes an HTML
        /// report of the chosen operations.
        /// </summary>
        public void SaveResult()
        {
            SelriVex.Dialogs.SelectOutputRangeWithSummaryDialog.Results result = SelriVex.Dialogs.SelectOutputRangeWithSummaryDialog.ShowDialog(_lastOutputRange);
            Cursor.Current = Cursors.WaitCursor;
            List<CRKreditOperation> finals = new List<CRKreditOperation>();
            List<CRKreditWhereClause> clauses = new List<CRKreditWhereClause>();
            clauses.Add(_condition.GetWhereClause(_database.LoggedInUser, 0));

            // The range is worked out again from the current time. For relative settings it
            // matches the last refresh, and so the summary labels, only while the clock is still
            // on the same day.
            DateTime dateFrom = new DateTime(2000, 1, 1);
            DateTime dateTo = new DateTime(3000, 1, 1);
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
            switch (result)
            {
                case SelectOutputRangeWithSummaryDialog.Results.WholeFilteredData:
                    finals = _database.GetCreditOperations(clauses, dateFrom, dateTo, _newCreditOperationsFirst, _operationTypes).ToList();
                    // The whole-data choice reloads every operation in the range from the database,
                    // the selected choice takes the selected rows, and both then continue into the
                    // shared save code. The current page choice takes the rows shown in the grid.
                    goto case SelectOutputRangeWithSummaryDialog.Results.ActualPage;
                // Walks Rows in grid order and takes only fully selected rows. Unlike
                // RefreshCreditOperations, this ignores rows that have only some cells selected.
                case SelectOutputRangeWithSummaryDialog.Results.Selected:
                    foreach (DataGridViewRow row in dataGridViewCreditOperations.Rows)
                    {
                        if (row.Selected) finals.Add((CRKreditOperation)row.DataBoundItem);
                    }
                    goto case SelectOutputRangeWithSummaryDialog.Results.ActualPage;
                case SelectOutputRangeWithSummaryDialog.Results.ActualPage:
                    // This guard matters because the other two choices also arrive here by goto
                    // with finals already filled; without it their rows would be duplicated by the
                    // current page.
                    if (result == SelectOutputRangeWithSummaryDialog.Results.ActualPage)
                    {
                        foreach (DataGridViewRow row in dataGridViewCreditOperations.Rows)
                        {
                            finals.Add((CRKreditOperation)row.DataBoundItem);
                        }
                    }
                    // Only choices that reach the save code are remembered. Cancelling keeps the
                    // earlier range.
                    _lastOutputRange = result;
                    Cursor.Current = Cursors.Default;
                    SaveFileDialog dialog = new SaveFileDialog();
                    // Any remembered extension other than .html or .csv, compared
                    // case-insensitively, falls back to .html. The filter itself offers only HTML
                    // files.
                    if (string.Compare(_lastResultExtension, ".html", true) != 0 && string.Compare(_lastResultExtension, ".csv", true) != 0)
                    {
                        _lastResultExtension = ".html";
                    }
                    dialog.Filter = $"{DiaText.HTMLFilesFilter}|*.html";
                    dialog.DefaultExt = _lastResultExtension.ToLower();
                    // An empty remembered folder falls back to the user's Personal folder.
                    if (_lastResultDir == string.Empty)
                    {
                        dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    }
                    else
                    {
                        dialog.InitialDirectory = _lastResultDir;
                    }
                    dialog.FileName = $@"{dialog.InitialDirectory}{Path.DirectorySeparatorChar}userCreditOperations{_lastResultExtension}";
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen folder and extension are remembered for the next export.
                        _lastResultDir = Path.GetDirectoryName(dialog.FileName);
                        _lastResultExtension = Path.GetExtension(dialog.FileName);
                        bool isHtml = true;

                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            // The file is overwritten rather than appended to, and written as
                            // UTF-8 to match the XML declaration below.
                            StreamWriter writer = new StreamWriter(dialog.FileName, false, System.Text.Encoding.UTF8);
                            if (isHtml)
                            {
                                writer.WriteLine("<?xml version='1.0' encoding='utf-8'?>");
                                writer.WriteLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                                // The document language is the active translation's code in lower
                                // case.
                                writer.WriteLine($"<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{TranslationManager.Manager.ActiveLanguage.Code.ToLower()}' lang='{TranslationManager.Manager.ActiveLanguage.Code.ToLower()}'>");
                                writer.WriteLine("<head>");
                                // The title and heading use the person and interval shown in the
                                // labels, that is, the values from the last refresh.
                                writer.WriteLine($"<title>{(labelSelectedUserValue.Tag as IDPerson)} ({labelIntervalStartValue.Text} - {labelIntervaEndValue.Text})</title>");
                                writer.WriteLine($"<style type=\"text/css\">{SaveCreditOperationsThread._css}</style>");
                                writer.WriteLine("</head>");
                                writer.WriteLine("<body>");
                                writer.WriteLine("<h1>");
                                writer.WriteLine((labelSelectedUserValue.Tag as IDPerson).ToString());
                                writer.WriteLine("</h1>");
                                // The summary table is written only for the current-page and
                                // selected-rows choices. Each row pairs a header label's text with
                                // its value label's text.
                                if (result == SelectOutputRangeWithSummaryDialog.Results.ActualPage || result == SelectOutputRangeWithSummaryDialog.Results.Selected)
                                {
                                    writer.WriteLine("<h2>");
                                    writer.WriteLine(labelSummaryHeader.Text);
                                    writer.WriteLine("</h2>");
                                    writer.WriteLine("<table class=\"Summary\">");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(labelIntervalStartHeader.Text);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<td>");
                                    writer.WriteLine(labelIntervalStartValue.Text);
                                    writer.WriteLine("</td>");
                                    writer.WriteLine("</tr>");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(labelIntervaEndHeader.Text);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<td>");
                                    writer.WriteLine(labelIntervaEndValue.Text);
                                    writer.WriteLine("</td>");
                                    writer.WriteLine("</tr>");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(labelStartingCreditHeader.Text);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<td>");
                                    writer.WriteLine(labelStartingCreditValue.Text);
                                    writer.WriteLine("</td>");
                                    writer.WriteLine("</tr>");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(labelPurchasedCreditHeader.Text);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<td>");
                                    writer.WriteLine(labelPurchasedCreditValue.Text);
                                    writer.WriteLine("</td>");
                                    writer.WriteLine("</tr>");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(labelPassageHeader.Text);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<td>");
                                    writer.WriteLine(labelPassageValue.Text);
                                    writer.WriteLine("</td>");
                                    writer.WriteLine("</tr>");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(labelEndingCreditHeader.Text);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<td>");
                                    writer.WriteLine(labelEndingCreditValue.Text);
                                    writer.WriteLine("</td>");
                                    writer.WriteLine("</tr>");
                                    writer.WriteLine("</table>");
                                }
                                // The header row is written only when there are operations.
                                // Headers come from the grid's columns by name, so they follow the
                                // current translation, and every name must match an existing grid
                                // column.
                                if (finals.Count > 0)
                                {
                                    writer.WriteLine("<h2>");
                                    writer.WriteLine(rsCreditOperations);
                                    writer.WriteLine("</h2>");
                                    writer.WriteLine("<table class=\"credOps\">");
                                    writer.WriteLine("<tr>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["columnLocked"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnCancelled"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnEntryDate"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnEntryTime"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnUser"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnOperation"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnChange"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnRemaining"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnOperator"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("<th>");
                                    writer.WriteLine(dataGridViewCreditOperations.Columns["ColumnNote"].HeaderText);
                                    writer.WriteLine("</th>");
                                    writer.WriteLine("</tr>");
                                }
                            }
                            // Each operation is filled before writing. Whole-data results come
                            // straight from the database and have not passed through
                            // _thread_OnPage.
                            foreach (CRKreditOperation final in finals)
                            {
                                FillCreditOperation(final);
                                if (isHtml)
                                {
                                    writer.WriteLine(final.ToHtmlTableRow());
                                }
                                else
                                {
                                    writer.WriteLine(final.ToCSVString(_delimiter, _quoteStrings));
                                }
                            }
                            // The table is closed only when it was opened above.
                            if (isHtml)
                            {
                                if (finals.Count > 0)
                                {
                                    writer.WriteLine("</table>");
                                }
                                writer.WriteLine("</body>");
                                writer.WriteLine("</html>");
                            }
                            // Closing flushes the buffered text to the file.
                            writer.Close();
                        }
                        catch (Exception ex)
                        {
                            // Any error while writing is shown to the user, and the finally block
                            // always restores the default cursor.
                            MessageBox.Show(ex.Message, DiaText.ERROR, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    break;
                // Results not handled above, such as a cancelled dialog, only restore the cursor
                // and write nothing.
                default:
                    Cursor.Current = Cursors.Default;
                    break;
            }
        }
    }
}
