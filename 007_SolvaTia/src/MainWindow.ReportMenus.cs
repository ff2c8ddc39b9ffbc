/*
 * Exports per-person HTML reports to a folder, sends them to printing routines, and locks or
 * unlocks the selected people's attendance month. The export paths share _exportFolder. It falls
 * back to the Personal folder when it is empty or missing, and it is overwritten by whatever
 * folder the user confirms. Each file name is dated from _year and _month. People come from the
 * whole tree (treeView1.Nodes[0]), from the selected tree node when the tree has focus, or from
 * the selected list items, each of which carries its IDPerson in Tag. Many handlers only check the
 * licence and forward fixed flags to PrintSummaries, PrintCalendar, PrintBrief or the two
 * CreateSummary builders.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;

using VallaFen.Database;
using VallaFen.Core;
using VallaFen.Utils;
using VallaFen.Dialogs;
using SolvaTia.Core;
using SelriVex.Dialogs;

namespace SolvaTia
{
	public partial class MainWindow : Form, ITranslatable
	{
        /// <summary>
        /// Exports a summary file for every person under the tree root. On a failed person the user
        /// can choose to retry it after the connection pools are cleared, or to stop the export.
        /// </summary>
        private void saveOverViewAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returning here, before the dialog, leaves _exportFolder and every file untouched
            // when the licence check fails.
            if (!CheckLicence()) return;

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton = true;
            // The empty check and the Directory.Exists check both fall back to Personal. The
            // second also covers a remembered folder that was deleted after the last export, so
            // the dialog never starts at a missing path.
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.SelectedPath = _exportFolder;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Keeping the confirmed path makes it the starting folder for the next export from
                // any handler that reads _exportFolder.
                _exportFolder = dialog.SelectedPath;
            }
            else
                return;

            IDPersonCollection persons;
            try
            {
                // The cursor is reset on both the success path and the catch path, because an
                // exception skips the reset inside the try.
                Cursor.Current = Cursors.WaitCursor;
                // Indexing Nodes[0] throws when the tree has no nodes. That exception is caught
                // below and shown, and the export ends before the progress box opens.
                persons = GetAvailablePersons(treeView1.Nodes[0]);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ExtendedMessageBox.Exception(ex, this);
                Cursor.Current = Cursors.Default;
                return;
            }

            // The progress range runs from 0 to persons.Count, so the bar is full once the last
            // person's file is written.
            ProgressBox box = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            Cursor.Current = Cursors.WaitCursor;
            // The flag is set only when the user agrees to retry. It makes the next pass clear the
            // pools once before the failed person is attempted again.
            bool clear = false;
            for (int i = 0; i < persons.Count; i++)
            {
                try
                {
                    if (clear)
                    {
                        clear = false;
                        // ClearAllPools drops every pooled SqlClient connection, so the retried
                        // person's queries start on new connections instead of reused ones.
                        System.Data.SqlClient.SqlConnection.ClearAllPools();
                    }
                    IDPerson person = persons[i];
                    box.Prompt = String.Format(rsExportSummary, person.ToString());

                    StringBuilder sb = CreatePersonHTMLSummary(person);
                    // The "0000" format pads the year to four digits and "00" pads the month to
                    // two, so month 3 becomes 03. The name ends with family name, given name, id
                    // and " - summary.html". The false argument overwrites an existing file of
                    // that name. Encoding.Unicode writes UTF-16 text, and 1024 is the buffer size.
                    StreamWriter file = new StreamWriter(
                        _exportFolder + Path.DirectorySeparatorChar +
                        _year.ToString("0000") + "-" + _month.ToString("00") + " - " +
                        person.Family + " " + person.Name + " - " + person.Id.ToString() +
                        " - summary.html", false, Encoding.Unicode, 1024);
                    file.Write(sb);
                    file.Close();

                    // The value is the person's one-based position, so the last person moves the
                    // bar to persons.Count.
                    box.Value = persons.IndexOf(person) + 1;
                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    ExtendedMessageBox.Exception(ex, this);
                    // The prompt shows how many people remain, including the one that failed. With
                    // 10 people and a failure at i = 3, persons.Count - i gives 7.
                    if (MessageBox.Show(
                        String.Format(rsContinueQuery, persons.Count - i), DiaText.Dictionary[DiaText.POTVRZENI],
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        clear = true;
                        // Decrementing i cancels the loop's increment, so the same index is
                        // attempted again. Each repeated failure asks the question again until the
                        // user answers No.
                        i--;
                        Cursor.Current = Cursors.WaitCursor;
                    }
                    else
                        break;
                }
            }
            // Runs after the loop finishes normally or after a No answer breaks out of it.
            Cursor.Current = Cursors.Default;
            box.Close();
        }

        /// <summary>
        /// Exports a calendar file for every person under the tree root. It uses the same folder
        /// fallback and the same naming pattern as the summary export, but with a " -
        /// calendar.html" suffix. Exceptions are not caught here and leave the handler.
        /// </summary>
        private void saveCalendarsAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton = true;
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.SelectedPath = _exportFolder;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                _exportFolder = dialog.SelectedPath;
            }
            else
                return;

            IDPersonCollection persons = GetAvailablePersons(treeView1.Nodes[0]);
            // The progress box reuses the summary export strings for its title and its per-person
            // prompt.
            ProgressBox box = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            foreach (IDPerson person in persons)
            {
                box.Prompt = String.Format(rsExportSummary, person.ToString());

                StringBuilder sb = CreatePersonHTMLCalendar(person);
                StreamWriter file = new StreamWriter(
                    _exportFolder + Path.DirectorySeparatorChar +
                    _year.ToString("0000") + "-" + _month.ToString("00") + " - " +
                    person.Family + " " + person.Name + " - " + person.Id.ToString() +
                    " - calendar.html", false, Encoding.Unicode, 1024);
                file.Write(sb);
                file.Close();

                box.Value = persons.IndexOf(person) + 1;
            }
            box.Close();
        }

        /// <summary>
        /// Routes this menu entry to an existing save handler, with this window as the sender and
        /// empty event args, so both menu entries share one implementation.
        /// </summary>
        private void přehledyvybranéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveOverviewToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        private void přehledyvšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveOverViewAllToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        private void kalendářevybranéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveCalendarToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        private void kalendářevšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveCalendarsAllToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        /// <summary>
        /// The Selected and All print entries differ only in the flag they pass: true in the
        /// Selected handlers and false in the All handlers.
        /// </summary>
        private void printSummarySelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintSummaries(true);
        }

        private void printSummaryAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintSummaries(false);
        }

        private void printCalendarsSelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintCalendar(true);
        }

        private void printCalendarsAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintCalendar(false);
        }

        /// <summary>
        /// A second menu location with the same licence check and flag as
        /// printSummarySelectedToolStripMenuItem_Click.
        /// </summary>
        private void přehledyvybranéToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintSummaries(true);
        }

        private void přehledyvšeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintSummaries(false);
        }

        private void kalendářevybranéToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintCalendar(true);
        }

        private void kalendářevšeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintCalendar(false);
        }

        /// <summary>
        /// A third copy of the Selected and All summary print pair. The flag values match the
        /// handlers above.
        /// </summary>
        private void přehledyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintSummaries(true);
        }

        private void přehledyvšeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintSummaries(false);
        }

        /// <summary>
        /// Pairs with kalendářevšeToolStripMenuItem2_Click below; like the other calendar pairs,
        /// they differ only in the true or false flag.
        /// </summary>
        private void printCalendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintCalendar(true);
        }

        private void kalendářevšeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintCalendar(false);
        }

        /// <summary>
        /// PrintBrief's first flag is true in the Selected variants and false in the All variants.
        /// The second flag is true only in the ToolStripMenuItem2, ToolStripMenuItem3 and
        /// ToolStripMenuItem4 variants. The third flag is false in every call in this file.
        /// </summary>
        private void souhrnvybranéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(true, false, false);            
        }

        private void souhrnvšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(false, false, false);
        }

        private void souhrnvybranéToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(true, false, false);
        }

        private void souhrnvšeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(false, false, false);
        }

        /// <summary>
        /// Passes true for the first two flags, the same values as
        /// souhrnvybranéToolStripMenuItem3_Click.
        /// </summary>
        private void souhrnvybranéToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            PrintBrief(true, true, false);            
        }

        private void souhrnvšeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(false, true, false);
        }

        private void souhrnvšeToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(false, false, false);
        }

        private void souhrnvzbranéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(true, false, false);
        }

        private void souhrnvybranéToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(true, true, false);
        }

        private void souhrnvšeToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;

            PrintBrief(false, true, false);
        }

        /// <summary>
        /// Hands the DiaText manager to the shared TranslationManager, so the standard dialog texts
        /// get the same translation treatment as the rest of the window.
        /// </summary>
        private void standardDialogTextsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TranslationManager.Manager.Translate(DiaText.Manager);
        }        

        /// <summary>
        /// Process.Start with an address string lets the shell open it with the default handler for
        /// that scheme.
        /// </summary>
        private void aPS400OnlineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.vendor.example/");
        }

        /// <summary>
        /// Only attendance operators can unlock. For each selected list item, it writes an Unlock
        /// record for that person's _month and _year unless the last record is already an Unlock,
        /// so repeated clicks add no duplicate rows.
        /// </summary>
        private void Unlock()
        {
            if (_database.LoggedInUser.IsAttendanceOperator())
            {
                foreach (ListViewItem item in listView1.SelectedItems)
                {
                    IDPerson person = item.Tag as IDPerson;

                    // The latest lock record decides whether a new row is needed. A null result,
                    // meaning no history for that month, counts as "not unlocked".
                    AttendanceLock last = _database.LoadLastAttendanceLock(person.Id, _month, _year);
                    if (last == null || last.Operation != AttendanceLock.Operations.Unlock)
                    {
                        AttendanceLock current = new AttendanceLock();
                        current.IDPerson = person.Id;
                        current.Month = _month;
                        current.Year = _year;
                        current.Operation = AttendanceLock.Operations.Unlock;

                        _database.SaveAttendanceLock(current);

                        // The icon index is the enum's integer value, so the list view's image
                        // list must be ordered to match the Operations values.
                        item.ImageIndex = (int)current.Operation;
                    }
                }
                // The attendance control is refreshed once after all selected items have been
                // processed, not once per person.
                RefreshAttendanceControl();
            }
        }

        /// <summary>
        /// Mirrors Unlock. It writes a Lock record only when the person's month has no record yet
        /// or the last record is not a Lock, and then updates that item's icon.
        /// </summary>
        private void Lock()
        {
            if (_database.LoggedInUser.IsAttendanceOperator())
            {
                foreach (ListViewItem item in listView1.SelectedItems)
                {
                    IDPerson person = item.Tag as IDPerson;

                    AttendanceLock last = _database.LoadLastAttendanceLock(person.Id, _month, _year);
                    if (last == null || last.Operation != AttendanceLock.Operations.Lock)
                    {
                        AttendanceLock current = new AttendanceLock();
                        current.IDPerson = person.Id;
                        current.Month = _month;
                        current.Year = _year;
                        current.Operation = AttendanceLock.Operations.Lock;

                        _database.SaveAttendanceLock(current);

                        item.ImageIndex = (int)current.Operation;
                    }
                }
                RefreshAttendanceControl();
            }
        }

        private void odemknoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Unlock();
        }

        private void zamknoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Lock();
        }

        /// <summary>
        /// Answers the control's history request by loading the rows for e.Event and setting them
        /// on the event args. That assignment is how the result returns to the control that raised
        /// the event.
        /// </summary>
        private void attendanceControl1_EventHistoryRequest(object sender, AttendanceControl.EventHistoryRequestEventArgs e)
        {
            List<IDEventHistoryItem> history = _database.LoadIDEventHistory(e.Event);
            e.History = history;
        }

        /// <summary>
        /// Each click installs a comparer built from the clicked column index and then sorts the
        /// list by that column.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
            listView1.Sort();
        }

        /// <summary>
        /// These four entries, like the two brief entries below them, forward to the same print
        /// routines and flags as the earlier Selected and All pairs.
        /// </summary>
        private void přehledyvybranéToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            PrintSummaries(true);
        }

        private void přehledyvšeToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            PrintSummaries(false);
        }

        private void kalendářevybranéToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            PrintCalendar(true);
        }

        private void kalendářevšeToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            PrintCalendar(false);
        }

        private void souhrnvybranéToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            PrintBrief(true, false, false);
        }

        private void sougrnvšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintBrief(false, false, false);
        }

        /// <summary>
        /// useSelection chooses between the current selection and the whole tree. writeToFile
        /// chooses between writing one HTML file per person and printing each document through
        /// IDBrowser.PrintSilent. The folder dialog opens only when writing files, although the
        /// _exportFolder fallback is applied in both modes.
        /// </summary>
        private void CreateSummaryAndSimplifiedCalendar(bool useSelection, bool writeToFile)
        {
            if (!CheckLicence()) return;

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton = true;
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.SelectedPath = _exportFolder;
            if (writeToFile)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _exportFolder = dialog.SelectedPath;
                }
                else
                    return;
            }

            IDPersonCollection persons = new IDPersonCollection();
            ProgressBox box;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (useSelection)
                {
                    // Focus decides the source. A focused tree uses the persons under its selected
                    // node, and any other focus uses the selected list items. A focused tree with
                    // no selected node leaves the empty collection from above.
                    if (treeView1.Focused)
                    {
                        if (treeView1.SelectedNode != null)
                            persons = GetAvailablePersons(treeView1.SelectedNode);
                    }
                    else
                    {
                        foreach (ListViewItem item in listView1.SelectedItems)
                            persons.Add(item.Tag as IDPerson);
                    }
                }
                else
                    persons = GetAvailablePersons(treeView1.Nodes[0]);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ExtendedMessageBox.Exception(ex, this);
                return;
            }

            // Only printing asks for confirmation. An export with zero people opens a progress box
            // with the range 0 to 0 and writes no files.
            if (!writeToFile)
            {
                if (persons.Count == 0)
                {
                    ExtendedMessageBox.Information(rsNumberOfDocumentsToPrint + " 0.", this);
                    return;
                }
                else
                {
                    // With 5 people the message is rsNumberOfDocumentsToPrint followed by " 5.", a
                    // line break and rsDoYouWantToContinue. Any answer other than Yes cancels
                    // before the progress box opens.
                    if (ExtendedMessageBox.Question(rsNumberOfDocumentsToPrint + " " + persons.Count.ToString() + ".\r\n" + rsDoYouWantToContinue, this) != DialogResult.Yes)
                        return;
                }
            }

            box = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                for (int i = 0; i < persons.Count; i++)
                {
                    IDPerson person = persons[i];
                    box.Prompt = String.Format(rsExportSummary, person.ToString());

                    // Builds the HTML once per person, and the same builder output goes either to
                    // the file or to the printer.
                    StringBuilder sb = CreatePersonHTMLSimplyfiedCalendarAndSummary(person);
                    if (writeToFile)
                    {
                        StreamWriter file = new StreamWriter(
                            _exportFolder + Path.DirectorySeparatorChar +
                            _year.ToString("0000") + "-" + _month.ToString("00") + " - " +
                            person.Family + " " + person.Name + " - " + person.Id.ToString() +
                            " - summary + simplified calendar.html", false, Encoding.Unicode, 1024);
                        file.Write(sb);
                        file.Close();
                    }
                    else
                        IDBrowser.PrintSilent(sb.ToString());

                    // Unlike the all-summaries export, progress here uses the loop index directly,
                    // so the bar reaches persons.Count after the last person.
                    box.Value = i + 1;
                }

                box.Close();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // An exception stops the whole run at the failing person. The progress box is
                // closed before the error is shown, and files already written stay in place.
                box.Close();
                ExtendedMessageBox.Exception(ex, this);
            }
        }

        /// <summary>
        /// Follows the same selection, confirmation and output rules as
        /// CreateSummaryAndSimplifiedCalendar. It builds its HTML with
        /// CreatePersonHTMLCalendarAndSummary and names files with the " - summary + calendar.html"
        /// suffix.
        /// </summary>
        private void CreateSummaryAndCalendar(bool useSelection, bool writeToFile)
        {
            if (!CheckLicence()) return;

            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton = true;
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            dialog.SelectedPath = _exportFolder;
            if (writeToFile)
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    _exportFolder = dialog.SelectedPath;
                }
                else
                    return;
            }

            IDPersonCollection persons = new IDPersonCollection();
            ProgressBox box;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (useSelection)
                {
                    if (treeView1.Focused)
                    {
                        if (treeView1.SelectedNode != null)
                            persons = GetAvailablePersons(treeView1.SelectedNode);
                    }
                    else
                    {
                        foreach (ListViewItem item in listView1.SelectedItems)
                            persons.Add(item.Tag as IDPerson);
                    }
                }
                else
                    persons = GetAvailablePersons(treeView1.Nodes[0]);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ExtendedMessageBox.Exception(ex, this);
                return;
            }

            if (!writeToFile)
            {
                if (persons.Count == 0)
                {
                    ExtendedMessageBox.Information(rsNumberOfDocumentsToPrint + " 0.", this);
                    return;
                }
                else
                {
                    if (ExtendedMessageBox.Question(rsNumberOfDocumentsToPrint + " " + persons.Count.ToString() + ".\r\n" + rsDoYouWantToContinue, this) != DialogResult.Yes)
                        return;
                }
            }

            box = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                for (int i = 0; i < persons.Count; i++)
                {
                    IDPerson person = persons[i];
                    box.Prompt = String.Format(rsExportSummary, person.ToString());

                    StringBuilder sb = CreatePersonHTMLCalendarAndSummary(person);
                    if (writeToFile)
                    {
                        StreamWriter file = new StreamWriter(
                            _exportFolder + Path.DirectorySeparatorChar +
                            _year.ToString("0000") + "-" + _month.ToString("00") + " - " +
                            person.Family + " " + person.Name + " - " + person.Id.ToString() +
                            " - summary + calendar.html", false, Encoding.Unicode, 1024);
                        file.Write(sb);
                        file.Close();
                    }                    
                    else
                        IDBrowser.PrintSilent(sb.ToString());

                    box.Value = i + 1;
                }

                box.Close();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                box.Close();
                ExtendedMessageBox.Exception(ex, this);
            }
        }

        /// <summary>
        /// The Selected and All entries print with (true, false) and (false, false). The
        /// ToolStripMenuItem2 and ToolStripMenuItem3 pairs pass writeToFile true and so export
        /// files through the folder dialog instead.
        /// </summary>
        private void souhrnAZjednodušenýKalendářvybranéToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(true, false);
        }

        private void přehledAZjednodušenýKalendářvšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(false, false);
        }

        private void souhrnAZjednodušenýKalendářvybranéToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(true, false);
        }

        private void souhrnAZjednodušenýKalendářvšeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(false, false);
        }

        private void souhrnAZjednodušenýKalendářvybranéToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(true, true);
        }

        private void souhrnAZjednodušenýKalendářvšeToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(false, true);
        }

        private void souhrnAZjednodušenýKalendářvybranéToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(true, true);
        }

        private void souhrnAZjednodušenýKalendářvšeToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(false, true);
        }

        private void souhrnAZjednodušenýKalendářvybranéToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(true, false);
        }

        private void souhrnAZjednodušenýKalendářvšeToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(false, false);
        }

        private void souhrnAZjednodušenýKalendářvšeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateSummaryAndSimplifiedCalendar(false, false);
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }        
    }
}
