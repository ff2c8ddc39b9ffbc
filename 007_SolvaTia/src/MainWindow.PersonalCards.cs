/*
 * Shows the persons of the folder picked in treeView1 as rows in listView1 for the month held in
 * `_month` and `_year`. It also feeds attendanceControl1 with that month's data for the one
 * selected person. Each row keeps its IDPerson in Tag, and the editing, fund, plan clipboard and
 * search commands all read their targets from listView1's selection. Changing the selection, the
 * month or the stored data ends in RefreshAttendanceControl, which reloads everything from
 * `_database`. Events raised by the attendance control are written straight back to `_database`,
 * and the menu-opening handlers enable commands from focus, selection count and clipboard content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using VallaFen;
using VallaFen.Core;
using VallaFen.Dialogs;
using VallaFen.Utils;
using SolvaTia.Core;

namespace SolvaTia
{
    public partial class MainWindow : Form, ITranslatable
    {
        /// <summary>
        /// Rebuilds the person list for a folder, running three guards before any person data is
        /// read. A null folder, an excluded folder, or a user without rights each empty the list
        /// and leave a matching status text.
        /// </summary>
        private void RefreshPersonalCardsListView(IDFolder selectedItem)
        {
            if (selectedItem == null)
            {
                listView1.Items.Clear();
                toolStripStatusLabel2.Text = string.Empty;
                return;
            }

            // The folder collection is needed only by IsAuthorizedUser below, which checks rights
            // against the whole tree.
            IDFolderCollection folders = _database.LoadIDStromCollection();
            if (selectedItem.ExcludeFromTAProcessing)
            {
                listView1.Items.Clear();
                toolStripStatusLabel2.Text = string.Format(rsExcludedFromTAProcessing);
                return;
            }

            // Both conditions are required: the user must be an attendance operator and also be
            // authorized for this particular folder.
            if (!_database.LoggedInUser.IsAttendanceOperator() || !_database.IsAuthorizedUser(_database.LoggedInUser, selectedItem, folders))
            {
                listView1.Items.Clear();
                toolStripStatusLabel2.Text = string.Format(rsNoRightWorkFolder, selectedItem.Name);
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            toolStripStatusLabel2.Text = rsReadRecord;

            // The selected person's id is remembered before the rows are replaced, so the
            // selection can be restored by id afterwards. Zero means nothing was selected, or more
            // than one row was.
            int selectedPersonId = 0;
            if (listView1.SelectedItems.Count == 1)
            {
                selectedPersonId = (listView1.SelectedItems[0].Tag as IDPerson).Id;
            }

            ListViewItem itemToSelect = null;
            _database.LoadIDControllerCollection();
            IDPersonCollection persons = _database.LoadIDPersonCollection(selectedItem);
            // All rows are built into an array first, so listView1 keeps showing the old rows
            // until every person has been loaded.
            ListViewItem[] items = new ListViewItem[persons.Count];
            for (int i = 0; i < persons.Count; i++)
            {
                AttendancePersonalParams personalParams = _database.LoadAttendancePersonalParams(persons[i]);
                // The lock is looked up for the month and year currently shown. It decides the row
                // icon below.
                AttendanceLock lastLock = _database.LoadLastAttendanceLock(persons[i].Id, _month, _year);

                // The column order here (family, name, title, personal number, workplace, fund
                // text) is the one EditPerson and SetFund rely on when they write SubItems[0] to
                // SubItems[5].
                items[i] = new ListViewItem(persons[i].Family);
                items[i].SubItems.Add(persons[i].Name);
                items[i].SubItems.Add(persons[i].Title);
                items[i].SubItems.Add(persons[i].PersonalNumber);
                items[i].SubItems.Add(persons[i].Workplace);
                items[i].SubItems.Add(personalParams.StrFund);
                items[i].Tag = persons[i];
                // The icon index is the numeric value of the last lock's Operation. A person with
                // no lock for the month gets image 0.
                if (lastLock != null)
                {
                    items[i].ImageIndex = (int)lastLock.Operation;
                }
                else
                {
                    items[i].ImageIndex = 0;
                }

                if (persons[i].Id == selectedPersonId)
                {
                    itemToSelect = items[i];
                }
            }

            toolStripStatusLabel2.Text = rsReadingView;
            listView1.Items.Clear();
            listView1.Items.AddRange(items);
            RefreshStatusBar();
            // Setting Selected on the restored row raises listView1_SelectedIndexChanged, so the
            // attendance control reloads for that person. If the person is no longer in the
            // folder, nothing is selected.
            if (itemToSelect != null)
            {
                listView1.EnsureVisible(itemToSelect.Index);
                itemToSelect.Selected = true;
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes the row count into the status bar, choosing among three resource formats by the
        /// count's ending.
        /// </summary>
        public void RefreshStatusBar()
        {
            int count = listView1.Items.Count;
            int lastDigit = count % 10;
            string format = rsPersonLists;

            // Czech plural forms: 1 / 2-4 / other, except for 11-19
            if (count % 100 <= 10 || count % 100 >= 20)
            {
                // Worked cases: 21 gives remainder 21 and last digit 1, so the singular
                // rsPersonList is used. 12 fails the range test and stays rsPersonLists. 10 passes
                // the test, but its last digit is 0, so it also stays rsPersonLists.
                if (lastDigit == 1)
                {
                    format = rsPersonList;
                }
                else if (lastDigit >= 2 && lastDigit <= 4)
                {
                    // The 2–4 form is used only when the active language code is "CS-CZ". In any
                    // other language, counts such as 3 or 23 keep rsPersonLists.
                    if (TranslationManager.Manager.ActiveLanguage.Code == "CS-CZ")
                    {
                        format = rsPersonLists2;
                    }
                }
            }

            // Each format receives the count as argument {0}.
            toolStripStatusLabel2.Text = string.Format(format, listView1.Items.Count);
        }

        private void menuItem12_Click(object sender, EventArgs e)
        {
            // The dialog may change stored general settings, and RefreshAttendanceControl reloads
            // them, including the line-report flag.
            EditSystemPropertiesDlg.Edit(_database);
            RefreshAttendanceControl();
        }

        private TreeNode FindNode(IDFolder item, TreeNodeCollection nodes)
        {
            return FindNode(item.Id, nodes);
        }

        /// <summary>
        /// Depth-first, pre-order search of the tree for the folder with the given id. It returns
        /// the first match, or null when no node matches.
        /// </summary>
        private TreeNode FindNode(int idStromItem, TreeNodeCollection nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                // Every node's Tag must hold an IDFolder. Any other Tag makes this cast null and
                // the Id access throws.
                if ((nodes[i].Tag as IDFolder).Id == idStromItem)
                {
                    return nodes[i];
                }

                TreeNode found = FindNode(idStromItem, nodes[i].Nodes);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Opens the search dialog, limited to the selected folder when a tree node is selected,
        /// and otherwise unrestricted. It then selects the found person's folder and row.
        /// </summary>
        private void FindPerson()
        {
            IDPerson person = null;
            if (treeView1.SelectedNode != null)
            {
                person = FindPersonDlg.Find(_database, _microReader, treeView1.SelectedNode.Tag as IDFolder);
            }
            else
            {
                person = FindPersonDlg.Find(_database, _microReader);
            }

            if (person != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                // FindNode returns null if the person's folder is not in the tree, and that clears
                // the tree selection.
                TreeNode node = FindNode(person.ParentFolder.Id, treeView1.Nodes);
                treeView1.SelectedNode = node;
                // Only rows already in listView1 are matched against the person's id.
                // SelectedItems.Clear leaves the match as the only selected row.
                foreach (ListViewItem item in listView1.Items)
                {
                    if ((item.Tag as IDPerson).Id == person.Id)
                    {
                        listView1.SelectedItems.Clear();
                        item.Selected = true;
                        listView1.EnsureVisible(item.Index);
                    }
                }
                Cursor.Current = Cursors.Default;
            }
        }

        private void menuItem16_Click(object sender, EventArgs e)
        {
            FindPerson();
        }

        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Recomputes the line-report menu visibility, then either fills the attendance control
        /// with the selected person's month data or clears it. Any exception clears the control and
        /// is shown as a message, and the cursor is reset in every case.
        /// </summary>
        private void RefreshAttendanceControl()
        {
            try
            {
                GeneralParams generalParams = _database.LoadGeneralParams();
                // Line reports are shown only when the general setting is on and the status
                // collection lets AttendanceCalculator proceed with them.
                attendanceControl1.ShowLineReport = generalParams.ShowLineReport && AttendanceCalculator.CanProceedLineReport(_database.LoadIDStatusCollection());
                // Every line-report menu entry and divider below takes the same flag, so they
                // appear or disappear together.
                přítomnostvšeToolStripMenuItem.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItemPresenceLine.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItemLineReportDivider.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem1.Visible = attendanceControl1.ShowLineReport;
                přítomnostvšeToolStripMenuItem1.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItem39.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem2.Visible = attendanceControl1.ShowLineReport;
                přítomnostvšeToolStripMenuItem2.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItem40.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem3.Visible = attendanceControl1.ShowLineReport;
                přítomnostvšeToolStripMenuItem3.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItem41.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem4.Visible = attendanceControl1.ShowLineReport;
                přítomnostvšeToolStripMenuItem4.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItem42.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem5.Visible = attendanceControl1.ShowLineReport;
                přítomnostvšeToolStripMenuItem5.Visible = attendanceControl1.ShowLineReport;
                toolStripMenuItem43.Visible = attendanceControl1.ShowLineReport;
                přítomnostvybranéToolStripMenuItem6.Visible = attendanceControl1.ShowLineReport;
                přítomnostvšeToolStripMenuItem6.Visible = attendanceControl1.ShowLineReport;

                // Data is loaded only for exactly one selected row. With no selection or a
                // multiple selection, the control is cleared.
                if (listView1.SelectedItems.Count == 1)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    IDPerson person = listView1.SelectedItems[0].Tag as IDPerson;
                    AttendancePersonalParams personalParams = _database.LoadAttendancePersonalParams(person);
                    IDEventList eventList = _database.LoadIDEventList(person.Id, _month, _year, false);
                    BreakRuleCollection breakRules = _database.LoadBreakRuleCollection();
                    IDStatusCollection statuses = _database.LoadIDStatusCollection();
                    int idPrenosStatus = _database.LoadPrenosIDStatus(_year, _month, person.Id);
                    IDHolidayCollection holidays = _database.LoadIDHolidayCollection();
                    IDEasterSetting easterSetting = _database.LoadIDEasterSetting();
                    // The stored holidays are extended with the two movable Easter days for
                    // `_year`, and only when each setting is switched on.
                    if (easterSetting.VelikonocniPondeli)
                    {
                        holidays.Add(IDHoliday.EasterMonday(_year));
                    }
                    if (easterSetting.VelkyPatek)
                    {
                        holidays.Add(IDHoliday.EasterFriday(_year));
                    }

                    // When the month has no lock yet, AttendanceLock.Unknown is passed instead of
                    // null.
                    AttendanceLock attendanceLock = _database.LoadLastAttendanceLock(person.Id, _month, _year);
                    if (attendanceLock == null)
                    {
                        attendanceLock = AttendanceLock.Unknown;
                    }

                    AttendancePlan attendancePlan = _database.LoadAttendancePlan(person.Id, _month, _year);

                    // The stored value 1 turns the night summary on. Any other value, or the
                    // default 0, leaves it off.
                    bool nightSummary = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                    int nightSummaryFrom = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                    // The from and to times are stored as HHMM integers. Dividing and taking the
                    // remainder by 100 splits them, so the default 2200 gives 22:00 and the
                    // default 600 gives 06:00.
                    int nightSummaryFromHour = nightSummaryFrom / 100;
                    int nightSummaryFromMinute = nightSummaryFrom % 100;
                    int nightSummaryTo = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                    int nightSummaryToHour = nightSummaryTo / 100;
                    int nightSummaryToMinute = nightSummaryTo % 100;

                    // Each time account gets its list of assigned status ids before it is handed
                    // to the control.
                    List<IDTimeAccount> timeAccounts = _database.IDTimeAccountListLoad();
                    foreach (IDTimeAccount timeAccount in timeAccounts)
                    {
                        timeAccount.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(timeAccount.Id);
                    }

                    // The database version is passed along with all the loaded month data.
                    attendanceControl1.SetData(person, eventList, statuses, breakRules, generalParams, personalParams, _month, _year, idPrenosStatus,
                        holidays, attendancePlan, nightSummaryFromHour, nightSummaryFromMinute, nightSummaryToHour, nightSummaryToMinute,
                        attendanceLock, _database.Version, nightSummary, timeAccounts);
                }
                else
                {
                    attendanceControl1.Clear();
                }
            }
            catch (Exception ex)
            {
                // The control is cleared first, so it never shows a half-loaded person behind the
                // error box.
                attendanceControl1.Clear();
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshAttendanceControl();
        }

        /// <summary>
        /// The control asks for a display text for a person id. A temporary IDPerson is filled from
        /// the database, and its ToString result is returned.
        /// </summary>
        private void attendanceControl1_PersonStringQueryEvent(object sender, AttendanceControl.PersonStringQueryArgs e)
        {
            IDPerson person = new IDPerson();
            person.Id = e.IDPerson;
            _database.LoadIDPerson(person);
            e.PersonString = person.ToString();
        }

        private void attendanceControl1_IDEventDeleteEvent(object sender, AttendanceControl.IDEventQueryEventArgs e)
        {
            // Deletes and edits made in the control are saved immediately. Nothing here refreshes
            // the list afterwards.
            _database.DeleteIDEvent(e.Event);
        }

        private void attendanceControl1_IDEventEditEvent(object sender, AttendanceControl.IDEventQueryEventArgs e)
        {
            _database.SaveDochazka(e.Event);
        }

        private void attendanceControl1_AttendancePlanEditPlan(object sender, AttendanceControl.AttendancePlanQueryEventArgs e)
        {
            _database.SaveAttendancePlan(e.Plan);
        }

        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            EditPerson();
        }

        /// <summary>
        /// Edits the first selected person, and saves and updates that row only if the dialog
        /// returns true.
        /// </summary>
        private void EditPerson()
        {
            if (!_database.LoggedInUser.IsAttendanceOperator())
            {
                MessageBox.Show(rsNoAccessRight, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (listView1.SelectedItems.Count > 0)
            {
                // With several rows selected, only the first one is edited.
                ListViewItem item = listView1.SelectedItems[0];
                IDPerson person = item.Tag as IDPerson;
                // The person in the row's Tag is reloaded from the database, so the dialog starts
                // from the stored values rather than the ones read when the list was built.
                _database.LoadIDPerson(person);
                AttendancePersonalParams personalParams = _database.LoadAttendancePersonalParams(person);
                List<AttendanceLock> locks = _database.LoadAttendanceLocks(person.Id, _month, _year);
                if (EditPersonDlg.Edit(_microReader, person, personalParams, locks))
                {
                    _database.SaveIDPerson(person);
                    _database.SaveAttendancePersonalParams(personalParams);
                    // The icon is recomputed from the last stored lock in the same way
                    // RefreshPersonalCardsListView does.
                    AttendanceLock lastLock = _database.LoadLastAttendanceLock(person.Id, _month, _year);
                    // These indexes follow the column order set in RefreshPersonalCardsListView.
                    item.SubItems[0].Text = person.Family;
                    item.SubItems[1].Text = person.Name;
                    item.SubItems[2].Text = person.Title;
                    item.SubItems[3].Text = person.PersonalNumber;
                    item.SubItems[4].Text = person.Workplace;
                    item.SubItems[5].Text = personalParams.StrFund;
                    if (lastLock != null)
                    {
                        item.ImageIndex = (int)lastLock.Operation;
                    }
                    else
                    {
                        item.ImageIndex = 0;
                    }
                    RefreshAttendanceControl();
                }
            }
        }

        private void menuItem22_Click(object sender, EventArgs e)
        {
            EditPerson();
        }

        /// <summary>
        /// Asks for one fund value and writes it to every selected person. The dialog starts from
        /// the first selected person's fund.
        /// </summary>
        private void SetFund()
        {
            if (!_database.LoggedInUser.IsAttendanceOperator())
            {
                MessageBox.Show(rsNoAccessRight, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (listView1.SelectedItems.Count > 0)
            {
                IDPerson person = listView1.SelectedItems[0].Tag as IDPerson;
                AttendancePersonalParams personalParams = _database.LoadAttendancePersonalParams(person);
                int fund = personalParams.Fund;
                fund = EditFundDlg.Edit(fund);
                // A negative return from EditFundDlg.Edit means no value was chosen. For example,
                // -1 skips the loop, and 0 or more is applied.
                if (fund > -1)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    foreach (ListViewItem item in listView1.SelectedItems)
                    {
                        // Each person's own parameters are loaded and only Fund is changed, so
                        // their other stored values stay as they were.
                        personalParams = _database.LoadAttendancePersonalParams(item.Tag as IDPerson);
                        personalParams.Fund = fund;
                        item.SubItems[5].Text = personalParams.StrFund;
                        _database.SaveAttendancePersonalParams(personalParams);
                    }
                    Cursor.Current = Cursors.Default;
                }
                // The attendance control is refreshed whether or not a fund was set.
                RefreshAttendanceControl();
            }
        }

        private void menuItem35_Click(object sender, EventArgs e)
        {
            SetFund();
        }

        private void menuItem32_Click(object sender, EventArgs e)
        {
            CopyPlanToClipboard();
        }

        private void menuItem33_Click(object sender, EventArgs e)
        {
            PastePlanFromClipboard();
        }

        /// <summary>
        /// Serializes the first selected person's plan for the current month into XML text and
        /// places it on the clipboard.
        /// </summary>
        private void CopyPlanToClipboard()
        {
            if (!_database.LoggedInUser.IsAttendanceOperator())
            {
                MessageBox.Show(rsNoAccessRight, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (listView1.SelectedItems.Count > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    IDPerson person = listView1.SelectedItems[0].Tag as IDPerson;
                    AttendancePlan plan = _database.LoadAttendancePlan(person.Id, _month, _year);
                    // Returning inside try still runs the finally block, which resets the cursor
                    // again.
                    if (plan == null)
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show(rsPlanNotDefined, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The wrapper's root element is AttendancePlan, and the plan's own XML becomes
                    // its first child. PlanInClipboard and PastePlanFromClipboard read back
                    // exactly that child.
                    XmlDocument document = new XmlDocument();
                    document.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><AttendancePlan></AttendancePlan>");
                    document.DocumentElement.AppendChild(plan.SaveToXml(document));
                    // With copy set to false, the text stays on the clipboard only while this
                    // application is running.
                    Clipboard.SetDataObject(document.InnerXml, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Parses a plan from clipboard text and saves a copy of it for every selected person in
        /// the current month.
        /// </summary>
        private void PastePlanFromClipboard()
        {
            if (!_database.LoggedInUser.IsAttendanceOperator())
            {
                MessageBox.Show(rsNoAccessRight, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (listView1.SelectedItems.Count > 0)
            {
                AttendancePlan plan = new AttendancePlan();
                try
                {
                    IDataObject data = Clipboard.GetDataObject();
                    // Non-text clipboard content is turned into an exception, so it is reported
                    // through the same catch as XML errors.
                    if (!data.GetDataPresent(DataFormats.Text))
                    {
                        throw new Exception(rsInvalidClipoardDataFormat);
                    }

                    XmlDocument document = new XmlDocument();
                    // With a null resolver, external resources named in the pasted XML are not
                    // fetched while parsing.
                    document.XmlResolver = null;
                    document.LoadXml((string)data.GetData(DataFormats.Text));
                    plan.LoadFromXml(document.DocumentElement.FirstChild);

                    Cursor.Current = Cursors.WaitCursor;
                    // The pasted plan's month and year are replaced, so a plan copied in another
                    // month is saved into the month now shown.
                    plan.Month = _month;
                    plan.Year = _year;
                    toolStripProgressBar1.Visible = true;
                    toolStripProgressBar1.Maximum = listView1.SelectedItems.Count;
                    toolStripProgressBar1.Value = 0;
                    foreach (ListViewItem item in listView1.SelectedItems)
                    {
                        toolStripProgressBar1.Value += 1;
                        // The same plan object is saved once per selected row, with only IdPerson
                        // changed before each save.
                        plan.IdPerson = (item.Tag as IDPerson).Id;
                        _database.SaveAttendancePlan(plan);
                    }
                    toolStripProgressBar1.Visible = false;
                    Cursor.Current = Cursors.Default;
                    RefreshAttendanceControl();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void menuItem3_Click(object sender, EventArgs e)
        {
            // DateTime.MinValue means the month dialog was cancelled, and the current period is
            // then kept.
            DateTime selected = SelectTimePeriodDlg.SelectMonth(_month, _year);
            if (selected != DateTime.MinValue)
            {
                _month = selected.Month;
                _year = selected.Year;
                // MonthNames is zero-based, so month 3 reads entry 2 of the current culture's
                // names.
                toolStripStatusLabel1.Text = DateTimeFormatInfo.CurrentInfo.MonthNames[_month - 1] + " " + _year.ToString();
                if (treeView1.SelectedNode != null)
                {
                    RefreshPersonalCardsListView(treeView1.SelectedNode.Tag as IDFolder);
                }
                RefreshAttendanceControl();
            }
        }

        private void attendanceControl1_PrintRequest(object sender, AttendanceControl.PrintRequestEventArgs e)
        {
            // Printing is allowed only when CheckLicence succeeds. Preview repeats that check
            // itself.
            if (CheckLicence())
            {
                StringBuilder document = e.HTMLDocument;
                Preview(document);
            }
        }

        /// <summary>
        /// Writes the HTML to a file in the temp folder and opens it in the shared browser window,
        /// creating a new window when none exists or the old one was disposed.
        /// </summary>
        private void Preview(StringBuilder doc)
        {
            if (!CheckLicence())
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            if (_browser == null)
            {
                _browser = new IDBrowser();
            }
            else if (_browser.IsDisposed)
            {
                _browser = new IDBrowser();
            }

            // The file name is fixed, so each preview overwrites the previous one.
            string fileName = Path.GetTempPath() + "VallaFenPrnTmp.html";
            try
            {
                StreamWriter writer = new StreamWriter(fileName, false, Encoding.GetEncoding("unicode"), 1024);
                writer.Write(doc);
                writer.Close();
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            _browser.OpenFile(fileName);
            Cursor.Current = Cursors.Default;
        }

        private void attendanceControl1_RefreshRequest(RefreshEventArgs e)
        {
            RefreshAttendanceControl();
        }

        private void menuItem4_Click(object sender, EventArgs e)
        {
            EditPerson();
        }

        private void menuItem6_Click(object sender, EventArgs e)
        {
            FindPerson();
        }

        private void menuItem7_Click(object sender, EventArgs e)
        {
            CopyPlanToClipboard();
        }

        private void menuItem8_Click(object sender, EventArgs e)
        {
            PastePlanFromClipboard();
        }

        private void menuItem14_Click(object sender, EventArgs e)
        {
            SetFund();
        }

        /// <summary>
        /// Reports whether the clipboard holds text that parses as XML and loads as an
        /// AttendancePlan from the root's first child. Any exception during parsing simply yields
        /// false.
        /// </summary>
        private bool PlanInClipboard()
        {
            bool result = false;
            IDataObject data = Clipboard.GetDataObject();
            if (data != null && data.GetDataPresent(DataFormats.Text))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                try
                {
                    AttendancePlan plan = new AttendancePlan();
                    document.LoadXml((string)data.GetData(DataFormats.Text));
                    plan.LoadFromXml(document.DocumentElement.FirstChild);
                    result = true;
                }
                catch
                {
                }
            }
            return result;
        }

        private void menuItem36_Click(object sender, EventArgs e)
        {
            RefreshAttendanceControl();
        }

        private void menuItem25_Click(object sender, EventArgs e)
        {
            attendanceControl1.ShowEvents();
        }

        private void menuItem26_Click(object sender, EventArgs e)
        {
            attendanceControl1.ShowPlan();
        }

        private void menuItem28_Click(object sender, EventArgs e)
        {
            attendanceControl1.ShowCalendar();
        }

        private void menuItem29_Click(object sender, EventArgs e)
        {
            attendanceControl1.ShowSummary();
        }

        private void menuItem18_Click(object sender, EventArgs e)
        {
            attendanceControl1.NewEvent();
        }

        private void menuItem19_Click(object sender, EventArgs e)
        {
            attendanceControl1.EditEvent();
        }

        private void menuItem21_Click(object sender, EventArgs e)
        {
            attendanceControl1.DeleteEvent();
        }

        private void toolStripContainer1_ContentPanel_Load(object sender, EventArgs e)
        {
        }

        private void personalCardsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Edit and copy need the focused list and exactly one selected row. Set fund accepts
            // any non-empty selection.
            editPersonalCardToolStripMenuItem.Enabled = listView1.Focused && listView1.SelectedItems.Count == 1;
            copyPlanToClipboardToolStripMenuItem.Enabled = editPersonalCardToolStripMenuItem.Enabled;
            // Paste here also requires exactly one row, and the clipboard is parsed each time the
            // menu opens.
            pastePlanFromClipboardToolStripMenuItem.Enabled = copyPlanToClipboardToolStripMenuItem.Enabled && PlanInClipboard();
            setFundToolStripMenuItem.Enabled = listView1.Focused && listView1.SelectedItems.Count > 0;
        }

        private void configurationToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            attendanceConfigurationToolStripMenuItem.Enabled = _database.LoggedInUser.IsAttendanceAdministrator();
        }

        private void attendanceToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Event commands need a single selected person and focus in the control's event list.
            // Refresh needs only the single selection.
            newEventToolStripMenuItem.Enabled = listView1.SelectedItems.Count == 1 && attendanceControl1.EventsListViewFocused();
            editEventToolStripMenuItem.Enabled = newEventToolStripMenuItem.Enabled;
            deleteEventToolStripMenuItem.Enabled = newEventToolStripMenuItem.Enabled;
            refreshToolStripMenuItem.Enabled = listView1.SelectedItems.Count == 1;
        }

        private void findStripButton_Click(object sender, EventArgs e)
        {
            FindPerson();
        }

        private void refreshStripButton_Click(object sender, EventArgs e)
        {
            RefreshAttendanceControl();
        }

        /// <summary>
        /// The toolbar buttons are routed by focus in a fixed order: the event list first, then the
        /// person list, then the tree. When none of them has focus, nothing happens.
        /// </summary>
        private void newStripButton_Click(object sender, EventArgs e)
        {
            if (attendanceControl1.EventsListViewFocused())
            {
                attendanceControl1.NewEvent();
                return;
            }
            if (listView1.Focused)
            {
                MessageBox.Show(rsCannotCreatePerson, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (treeView1.Focused)
            {
                MessageBox.Show(rsCannotEditTree, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void editStripButton_Click(object sender, EventArgs e)
        {
            if (attendanceControl1.EventsListViewFocused())
            {
                attendanceControl1.EditEvent();
                return;
            }
            if (listView1.Focused)
            {
                EditPerson();
                return;
            }
            if (treeView1.Focused)
            {
                MessageBox.Show(rsCannotEditTree, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void deleteStripButton_Click(object sender, EventArgs e)
        {
            if (attendanceControl1.EventsListViewFocused())
            {
                attendanceControl1.DeleteEvent();
                return;
            }
            if (listView1.Focused)
            {
                MessageBox.Show(rsCannotDeletePerson, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (treeView1.Focused)
            {
                MessageBox.Show(rsCannotEditTree, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Unlike the main menu, the context menu enables paste for any non-empty selection.
            editovatToolStripMenuItem.Enabled = listView1.Focused && listView1.SelectedItems.Count == 1;
            kopirovatPlanPraceDoSchrankyToolStripMenuItem.Enabled = editovatToolStripMenuItem.Enabled;
            nastavitUvazekToolStripMenuItem.Enabled = listView1.Focused && listView1.SelectedItems.Count > 0;
            vlozitPlanPraceZeSchrankyToolStripMenuItem.Enabled = nastavitUvazekToolStripMenuItem.Enabled && PlanInClipboard();
            // The lock item also requires a database version above 15.
            zámekToolStripMenuItem.Enabled = listView1.Focused && listView1.SelectedItems.Count > 0 && _database.Version > 15;
        }

        /// <summary>
        /// Gathers persons from this folder and from all folders below it, in depth-first order. A
        /// folder that is unauthorized or excluded adds no persons of its own, but its subfolders
        /// are still visited and checked separately.
        /// </summary>
        private IDPersonCollection GetAvailablePersons(TreeNode node)
        {
            // The folder collection is reloaded at every level of the recursion, because
            // IsAuthorizedUser takes it as an argument.
            IDFolderCollection folders = _database.LoadIDStromCollection();
            IDPersonCollection persons = new IDPersonCollection();
            if (_database.IsAuthorizedUser(_database.LoggedInUser, node.Tag as IDFolder, folders) && !((IDFolder)node.Tag).ExcludeFromTAProcessing)
            {
                persons = _database.LoadIDPersonCollection(node.Tag as IDFolder);
            }

            foreach (TreeNode child in node.Nodes)
            {
                // Persons from child folders are appended after the node's own persons, and no
                // duplicates are removed.
                foreach (IDPerson person in GetAvailablePersons(child))
                {
                    persons.Add(person);
                }
            }
            return persons;
        }
    }
}
