using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    /// <summary>
    /// The paging and condition members CreditUsersControl holds as well, here on the enabled
    /// conditions of the condition list instead of one selected user.
    /// </summary>
    public partial class CreditViewControl
    {
        private void CloseThread()
        {
            if (_thread != null)
            {
                _thread.OnPage -= _thread_OnPage;
                _thread.OnDataRead -= _thread_OnDataRead;
                _thread.OnPageRead -= _thread_OnDataRead;
                _thread.OnException -= _thread_OnException;
                _thread.Close();
                _thread = null;
            }
        }

        public void RefreshCreditOperations()
        {
            panelRefresh.Visible = false;
            if (dataGridViewCreditOperations.CurrentRow?.DataBoundItem is CRKreditOperation current)
                _lastSelectedCreditOperationDateTime = current.DatumACas;
            CloseThread();

            var clauses = new List<CRKreditWhereClause>();
            int index = 0;
            foreach (CreditViewConditionControl control in panelConditionsContainer.Controls)
                if (control.Condition.Enabled)
                    clauses.Add(control.Condition.GetWhereClause(_database.LoggedInUser, index++));

            dataGridViewCreditOperations.DataSource = null;
            DisableSaveMenuItem?.Invoke(this, EventArgs.Empty);
            dataGridViewCreditOperations.Visible = false;
            progressBar1.Visible = true;
            DateTime dateFrom = new DateTime(2000, 1, 1), dateTo = new DateTime(3000, 1, 1);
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
            _thread = new CreditOperationsThread(dateFrom, dateTo, clauses, _database, _pageSize, _newCreditOperationsFirst, _operationTypes);
            _thread.OnPage += _thread_OnPage;
            _thread.OnDataRead += _thread_OnDataRead;
            _thread.OnPageRead += _thread_OnDataRead;
            _thread.OnException += _thread_OnException;
            _thread.Open();
            _thread.GetPage(0);
        }

        private void _thread_OnException(object sender, Exception exception)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CreditOperationsThread.ExceptionEventHandler(_thread_OnException), sender, exception);
                return;
            }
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
                if (operation.OperationString == string.Empty && _operationTypes.ContainsKey(operation.Id_Operation))
                    operation.OperationText = _operationTypes[operation.Id_Operation].Nazev;
                if (operation.Id_User > 0 && operation.UserString == string.Empty && _users.ContainsKey(operation.Id_User))
                    operation.UserText = _users[operation.Id_User].ToString();
                if (operation.OperatorString == string.Empty && _operators.ContainsKey(operation.IdOperator))
                    operation.OperatorText = _operators[operation.IdOperator].ToString();
            }
            dataGridViewCreditOperations.DataSource = page;
            (page.Count > 0 ? EnableSaveMenuItem : DisableSaveMenuItem)?.Invoke(this, EventArgs.Empty);
            panelNoCreditOperationsFound.Visible = page.Count == 0;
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
            if (_buttonPreviousPage == null)
                return;
            _buttonPreviousPage.Enabled = _thread != null && _thread.CurrentPage > 0;
            _buttonNextPage.Enabled = _thread != null && _thread.CurrentPage < _thread.PagesLoaded - 1;
        }

        /// <summary>Whether the builder's condition differs from the one open in it.</summary>
        private bool ConditionChanged()
        {
            CRKreditViewCondition condition = new CRKreditViewCondition();
            GetCondition(condition);
            if (panelConditionsContainer.Tag is CRKreditViewCondition)
                return condition.CompareTo((CRKreditViewCondition)panelConditionsContainer.Tag) == 1;
            return !condition.Empty;
        }
    }
}
