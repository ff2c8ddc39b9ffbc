/*
 * Loads credit operations for the grid through a CreditOperationsThread and manages the view
 * conditions that filter them. RefreshCreditOperations remembers the current row's timestamp and
 * replaces any running thread. It builds one where clause per enabled condition and a date range
 * from the period filter, then opens the thread and requests page 0. The thread's page, data and
 * exception events may arrive off the UI thread, so each handler re-posts itself with BeginInvoke
 * before touching controls. The page handler fills display texts from the cached lookups, binds
 * the page, reselects the remembered row and updates the paging buttons; the remaining handlers
 * build, list and apply conditions and serve the grid's context menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Dialogs;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    /// <summary>
    /// The paging and condition members CreditUsersControl holds as well, here on the enabled
    /// conditions of the condition list instead of one selected user, and the condition Save and
    /// grid menu handlers as EventsViewControl and CreditUsersControl have them.
    /// </summary>
    public partial class CreditViewControl
    {
        /// <summary>
        /// Handlers are detached before closing, so events the old thread raises afterwards no
        /// longer call them. Clearing _thread makes EnablePreviousNextButtons see no thread.
        /// </summary>
        private void CloseThread()
        {
            if (_thread != null)
            {
                _thread.OnPage -= _thread_OnPage;
                _thread.OnDataRead -= _thread_OnDataRead;
                // OnPageRead was attached to _thread_OnDataRead, so it is detached from that same
                // handler.
                _thread.OnPageRead -= _thread_OnDataRead;
                _thread.OnException -= _thread_OnException;
                _thread.Close();
                _thread = null;
            }
        }

        public void RefreshCreditOperations()
        {
            panelRefresh.Visible = false;
            // The timestamp of the current row is kept so the page handler can reselect the row
            // with the same DatumACas after the reload.
            if (dataGridViewCreditOperations.CurrentRow?.DataBoundItem is CRKreditOperation current)
                _lastSelectedCreditOperationDateTime = current.DatumACas;
            CloseThread();

            var clauses = new List<CRKreditWhereClause>();
            // index counts only enabled conditions, so the clauses are numbered 0, 1, 2 even when
            // disabled conditions lie between them.
            int index = 0;
            foreach (CreditViewConditionControl control in panelConditionsContainer.Controls)
                if (control.Condition.Enabled)
                    clauses.Add(control.Condition.GetWhereClause(_database.LoggedInUser, index++));

            // The grid is unbound and hidden behind the progress bar until a page arrives, and
            // Save stays disabled meanwhile.
            dataGridViewCreditOperations.DataSource = null;
            DisableSaveMenuItem?.Invoke(this, EventArgs.Empty);
            dataGridViewCreditOperations.Visible = false;
            progressBar1.Visible = true;
            // Any period setting not matched below keeps this wide default range.
            DateTime dateFrom = new DateTime(2000, 1, 1), dateTo = new DateTime(3000, 1, 1);
            switch (TimePeriodFilterSetting)
            {
                case IDDatabase.TimePeriodFilterSettings.LastDay:
                    // dateTo is midnight at the start of tomorrow, so today is inside the range.
                    // For example, on the 15th, LastWeek runs from the 9th at midnight up to the
                    // 16th at midnight.
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddDays(-1);
                    break;
                case IDDatabase.TimePeriodFilterSettings.LastWeek:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    dateFrom = dateTo.AddDays(-7);
                    break;
                case IDDatabase.TimePeriodFilterSettings.LastMonth:
                    dateTo = DateTime.Now.Date.AddDays(1);
                    // LastMonth counts back one calendar month from tomorrow, so its number of
                    // days depends on the month.
                    dateFrom = dateTo.AddMonths(-1);
                    break;
                case IDDatabase.TimePeriodFilterSettings.Custom:
                    // Custom takes the picker values as they are, including any time-of-day part
                    // they hold.
                    dateFrom = dateTimePickerDateFrom.Value;
                    dateTo = dateTimePickerDateTo.Value;
                    break;
            }
            // The thread receives the page size, the sort order and the operation types together
            // with the range and the clauses.
            _thread = new CreditOperationsThread(dateFrom, dateTo, clauses, _database, _pageSize, _newCreditOperationsFirst, _operationTypes);
            _thread.OnPage += _thread_OnPage;
            _thread.OnDataRead += _thread_OnDataRead;
            _thread.OnPageRead += _thread_OnDataRead;
            _thread.OnException += _thread_OnException;
            // The handlers are attached before Open and GetPage(0), so the events of the first
            // page reach them.
            _thread.Open();
            _thread.GetPage(0);
        }

        private void _thread_OnException(object sender, Exception exception)
        {
            if (InvokeRequired)
            {
                // Re-posted to the UI thread with the same arguments; BeginInvoke returns at once,
                // so the worker thread does not wait on the message box.
                BeginInvoke(new CreditOperationsThread.ExceptionEventHandler(_thread_OnException), sender, exception);
                return;
            }
            // The failed thread is closed and released, and the grid replaces the progress bar
            // before the error is shown.
            CloseThread();
            progressBar1.Visible = false;
            dataGridViewCreditOperations.Visible = true;
            MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void _thread_OnDataRead(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(_thread_OnDataRead), sender, e);
                return;
            }
            // Both data-read events only refresh the paging buttons.
            EnablePreviousNextButtons((CreditOperationsThread)sender);
        }

        private void _thread_OnPage(object sender, List<CRKreditOperation> page)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CreditOperationsThread.PageReadEventHandler(_thread_OnPage), sender, page);
                return;
            }
            progressBar1.Visible = false;
            dataGridViewCreditOperations.Visible = true;
            foreach (CRKreditOperation operation in page)
            {
                // Texts are filled from the cached lookups only where the row has none; an id
                // missing from its dictionary keeps the empty text.
                if (operation.OperationString == string.Empty && _operationTypes.ContainsKey(operation.Id_Operation))
                    operation.OperationText = _operationTypes[operation.Id_Operation].Nazev;
                // An Id_User of 0 or less means no user and is not looked up.
                if (operation.Id_User > 0 && operation.UserString == string.Empty && _users.ContainsKey(operation.Id_User))
                    operation.UserText = _users[operation.Id_User].ToString();
                if (operation.OperatorString == string.Empty && _operators.ContainsKey(operation.IdOperator))
                    operation.OperatorText = _operators[operation.IdOperator].ToString();
            }
            // Only this page is bound, so the grid shows one page at a time.
            dataGridViewCreditOperations.DataSource = page;
            (page.Count > 0 ? EnableSaveMenuItem : DisableSaveMenuItem)?.Invoke(this, EventArgs.Empty);
            // Save is offered only when the page has rows; otherwise the empty-result panel shows.
            panelNoCreditOperationsFound.Visible = page.Count == 0;
            // Selects the first row whose timestamp equals the one remembered in
            // RefreshCreditOperations; with no match the grid's default current cell remains.
            foreach (DataGridViewRow row in dataGridViewCreditOperations.Rows)
                if (((CRKreditOperation)row.DataBoundItem).DatumACas == _lastSelectedCreditOperationDateTime)
                {
                    dataGridViewCreditOperations.CurrentCell = row.Cells[0];
                    break;
                }
            EnablePreviousNextButtons((CreditOperationsThread)sender);
        }

        private void EnablePreviousNextButtons(CreditOperationsThread thread)
        {
            // Controls without paging buttons skip the update.
            if (_buttonPreviousPage == null)
                return;
            // Reads the current _thread, so with no thread both buttons are disabled. For example,
            // CurrentPage 2 with PagesLoaded 3 enables Previous but not Next, since 2 is not below
            // 3 - 1.
            _buttonPreviousPage.Enabled = _thread != null && _thread.CurrentPage > 0;
            _buttonNextPage.Enabled = _thread != null && _thread.CurrentPage < _thread.PagesLoaded - 1;
        }

        /// <summary>Whether the builder's condition differs from the one open in it.</summary>
        private bool ConditionChanged()
        {
            // A fresh condition is filled from the builder and compared with the open one held in
            // the panel's Tag; with none open, any non-empty builder counts as changed.
            CRKreditViewCondition condition = new CRKreditViewCondition();
            GetCondition(condition);
            if (panelConditionsContainer.Tag is CRKreditViewCondition)
                return condition.CompareTo((CRKreditViewCondition)panelConditionsContainer.Tag) == 1;
            return !condition.Empty;
        }

        private void buttonAddToView_Click(object sender, EventArgs e)
        {
            // The change is measured before the builder is copied into the condition below,
            // because after the copy the two would match.
            bool conditionChanged = ConditionChanged();
            // With no condition open, a new one is created and kept in the Tag, so the rest of
            // this handler edits it.
            if (!(panelConditionsContainer.Tag is CRKreditViewCondition))
                panelConditionsContainer.Tag = new CRKreditViewCondition();
            CRKreditViewCondition condition = (CRKreditViewCondition)panelConditionsContainer.Tag;
            // A typed user that matches no one leaves the Tag null and cannot be saved.
            if (textBoxUser.Tag == null && textBoxUser.Text != string.Empty)
            {
                MessageBox.Show(string.Format(rsInvalidUserText, textBoxUser.Text), DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxUser.Select();
                textBoxUser.SelectAll();
                return;
            }
            GetCondition(condition);
            condition.Changed = false;
            // An empty condition needs an explicit Yes, and the default button is No. Declining
            // closes the builder without listing the condition.
            if (condition.Empty && MessageBox.Show(rsConditionDoesNotContainsAnyArguments, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                HideFilter();
                return;
            }
            // An unnamed condition is named through a dialog; cancelling that dialog leaves
            // without listing the condition.
            if (condition.Name == string.Empty)
            {
                EditTextDlg dlg = new EditTextDlg(rsEditConditionNameDialogCaption, rsEditConditionNameDialogMessage, false);
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                condition.Name = dlg.Value;
                labelCreditOperationsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, condition.Name);
            }
            ListCondition(condition);
            // The builder closes only when SetCondition(null) returns true.
            if (SetCondition(null))
                HideFilter();
            // Only enabled conditions feed the query, so only their change asks for a refresh.
            if (conditionChanged && condition.Enabled && MessageBox.Show(rsUsedConditionChangedRefreshQuestion, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                RefreshCreditOperations();
        }

        /// <summary>
        /// The condition's control in the conditions panel, added the first time; SetCondition
        /// selects it.
        /// </summary>
        private void ListCondition(CRKreditViewCondition condition)
        {
            // Identity rather than CompareTo decides whether the condition is already listed, so
            // an equal but separate object gets a control of its own.
            CreditViewConditionControl listed = null;
            foreach (CreditViewConditionControl control in panelConditionsContainer.Controls)
                if (control.Condition == condition)
                    listed = control;
            if (listed == null)
            {
                // New controls dock to the top and start selected; their edit, delete and rename
                // requests go to this control's handlers.
                listed = new CreditViewConditionControl { Dock = DockStyle.Top, Selected = true };
                listed.EditConditionRequested += control_EditConditionRequested;
                listed.DeleteConditionRequested += control_DeleteConditionRequested;
                listed.NameChanged += control_NameChanged;
                panelConditionsContainer.Controls.Add(listed);
            }
            listed.Condition = condition;
            condition.Changed = false;
        }

        /// <summary>
        /// The follow items get the quick condition of the one selected row, or are disabled; the
        /// note items need one row that is not archived.
        /// </summary>
        private void contextMenuStripDataGridViewCreditOperations_Opening(object sender, CancelEventArgs e)
        {
            // The font items are disabled at the size limits in APSDefaults.
            toolStripMenuItemFontSizeAdd.Enabled = dataGridViewCreditOperations.Font.Size < APSDefaults.MaxFontSize;
            toolStripMenuItemFontSizeSubtract.Enabled = dataGridViewCreditOperations.Font.Size > APSDefaults.MinFontSize;
            // Only a single selected row feeds the follow items; with none or several selected,
            // all follow items are disabled.
            CRKreditOperation row = dataGridViewCreditOperations.SelectedRows.Count == 1 ? dataGridViewCreditOperations.SelectedRows[0].DataBoundItem as CRKreditOperation : null;
            // Each follow item needs its id in the matching lookup; a missing entry disables only
            // that item.
            string user = row != null && _users.ContainsKey(row.Id_User) ? _users[row.Id_User].ToString() : null;
            string operation = row != null && _operationTypes.ContainsKey(row.Id_Operation) ? _operationTypes[row.Id_Operation].Nazev : null;
            string creditOperator = row != null && _operators.ContainsKey(row.IdOperator) ? _operators[row.IdOperator].ToString() : null;
            if (user != null)
            {
                CRKreditViewCondition condition = new CRKreditViewCondition(string.Format(rsQuickConditionUser, user));
                condition.IdUser = row.Id_User;
                condition.UserString = user;
                userToolStripMenuItem.Enabled = true;
                userToolStripMenuItem.Tag = condition;
                userToolStripMenuItem.Text = string.Format(rsFollowUser_Enabled, user);
            }
            else
            {
                userToolStripMenuItem.Enabled = false;
                userToolStripMenuItem.Tag = null;
                userToolStripMenuItem.Text = rsFollowUser_Disabled;
            }
            if (operation != null)
            {
                CRKreditViewCondition condition = new CRKreditViewCondition(string.Format(rsQuickConditionOperation, operation));
                condition.IdOperationType = row.Id_Operation;
                condition.OperationTypeString = operation;
                creditOperationToolStripMenuItem.Enabled = true;
                creditOperationToolStripMenuItem.Tag = condition;
                creditOperationToolStripMenuItem.Text = string.Format(rsFollowOperation_Enabled, operation);
            }
            else
            {
                creditOperationToolStripMenuItem.Enabled = false;
                creditOperationToolStripMenuItem.Tag = null;
                creditOperationToolStripMenuItem.Text = rsFollowOperation_Disabled;
            }
            if (creditOperator != null)
            {
                // Unlike the user and operation items, the operator condition is named by the
                // operator text alone rather than by a formatted quick-condition string.
                CRKreditViewCondition condition = new CRKreditViewCondition(creditOperator);
                condition.IdOperator = row.IdOperator;
                condition.OperatorString = creditOperator;
                creditOperatorToolStripMenuItem.Enabled = true;
                creditOperatorToolStripMenuItem.Tag = condition;
                creditOperatorToolStripMenuItem.Text = string.Format(rsFollowOperator_Enabled, creditOperator);
            }
            else
            {
                creditOperatorToolStripMenuItem.Enabled = false;
                creditOperatorToolStripMenuItem.Tag = null;
                creditOperatorToolStripMenuItem.Text = rsFollowOperator_Disabled;
            }
            toolStripMenuItemFindRelatedOperation.Enabled = row != null;
            // Note editing and deletion also require that the row is not archived.
            toolStripMenuItemChangeNote.Enabled = toolStripMenuItemDeleteNote.Enabled = row != null && !row.IsArchived;
        }

        /// <summary>Applies the follow item's condition, through the listed control of an equal one if there is such.</summary>
        private void quickFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(((ToolStripMenuItem)sender).Tag is CRKreditViewCondition))
                return;
            CRKreditViewCondition condition = (CRKreditViewCondition)((ToolStripMenuItem)sender).Tag;
            // A listed condition that compares equal takes the place of the menu's condition, so
            // its existing control is reused instead of a duplicate being added; if several
            // compare equal, the last one wins.
            foreach (CreditViewConditionControl control in panelConditionsContainer.Controls)
                if (control.Condition.CompareTo(condition) == 0)
                    condition = control.Condition;
            // The condition is listed and the data refreshed only when SetCondition returns true.
            if (SetCondition(condition))
            {
                ListCondition(condition);
                RefreshData();
            }
        }

        /// <summary>A cancel and the operation it reverses are related either way.</summary>
        private void toolStripMenuItemFindRelatedOperation_Click(object sender, EventArgs e)
        {
            // The menu item is enabled only when exactly one row is selected, so index 0 exists
            // here.
            CRKreditOperation operation = (CRKreditOperation)dataGridViewCreditOperations.SelectedRows[0].DataBoundItem;
            foreach (DataGridViewRow row in dataGridViewCreditOperations.Rows)
            {
                CRKreditOperation related = (CRKreditOperation)row.DataBoundItem;
                // Matches in either direction: a row this operation cancels, or a row that cancels
                // this one. Only the rows now in the grid, which is the current page, are
                // searched.
                if (related.IdKreditOperace == operation.IdStornovanaKreditOperace || related.IdStornovanaKreditOperace == operation.IdKreditOperace)
                {
                    dataGridViewCreditOperations.CurrentCell = row.Cells[0];
                    return;
                }
            }
            MessageBox.Show(rsCreditOperationNotFoundInCurrentView, DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void selectColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewColumnsDlg.ShowDialog(rsCreditOperationsListColumns, dataGridViewCreditOperations);
        }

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

        private void toolStripMenuItemChangeNote_Click(object sender, EventArgs e)
        {
            CRKreditOperation cro = (CRKreditOperation)dataGridViewCreditOperations.SelectedRows[0].DataBoundItem;
            // The dialog describes the operation by its type name followed by the credit change in
            // parentheses; the grid reloads only when Edit returns true.
            if (crKreditChangeNoteDlg.Edit(_database, cro.IdKreditOperace, cro.UserText, string.Format("{0} ({1})", cro.TypOperace.Nazev, cro.GetZmenaKreditu), cro.Poznamka))
                RefreshCreditOperations();
        }

        private void toolStripMenuItemDeleteNote_Click(object sender, EventArgs e)
        {
            CRKreditOperation cro = (CRKreditOperation)dataGridViewCreditOperations.SelectedRows[0].DataBoundItem;
            if (DialogResult.Yes == ExtendedMessageBox.Show(string.Format(rsReallyDeleteNote, cro.Poznamka), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, true, false, false, Owner))
            {
                // Deleting a note stores an empty note, and the grid then reloads.
                _database.ChangeCROperationNote(cro.IdKreditOperace, string.Empty);
                RefreshCreditOperations();
            }
        }
    }
}
