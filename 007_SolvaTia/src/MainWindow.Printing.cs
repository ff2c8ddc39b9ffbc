/*
 * Prints or exports monthly attendance reports for a set of persons picked from the folder tree or
 * the person list, and handles several menu and key events of the main window. PrintSummaries,
 * PrintSimplifiedCalendar and PrintCalendar share one flow. They load the shared rules, statuses,
 * general parameters and holidays once, resolve the persons, and read the night-work window. Then
 * they build an AttendanceCalculator per person and silently print one HTML document each.
 * PrintBrief uses the same inputs but builds a single table with one row per person, which it
 * previews, prints or writes as CSV. After a CSV export it offers to jump to a person whose
 * calendar holds invalid lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RALLARIO.Llt;
using RALLARIO.Winform.Utils;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using VallaFen.PDFHelp;
using VallaFen.Utils;
using SolvaTia.Core;
using SelriVex.Dialogs;

namespace SolvaTia
{
    public partial class MainWindow : System.Windows.Forms.Form, ITranslatable
	{
        /// <summary>
        /// Prints one summary document per person. Setup and person selection run in a first try
        /// block so a load failure is reported before the user is asked anything. The per-person
        /// printing runs in a second try block that starts only after the user confirms the
        /// document count.
        /// </summary>
        private void PrintSummaries(bool useSelection)
        {
            // The licence is checked here even though the menu handlers check it too, so any other
            // caller is also gated.
            if (!CheckLicence())
                return;

            // Declared outside the try block because they are used after it, in the confirmation
            // step and the print loop.
            IDPersonCollection persCol = null;
            int iPrevYearMonthIdStatus = -1;
            BreakRuleCollection breakRuleCollection = null;
            IDStatusCollection idStatusCollection = null;
            GeneralParams general = null;
            IDHolidayCollection holCol = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // These collections and parameters are loaded once and shared by every person's
                // calculator in the loop below.
                breakRuleCollection = _database.LoadBreakRuleCollection();

                idStatusCollection = _database.LoadIDStatusCollection();

                general = _database.LoadGeneralParams();

                holCol = _database.LoadIDHolidayCollection();
                IDEasterSetting eastEst = _database.LoadIDEasterSetting();

                // Easter days are added only when the matching setting is on, and they are
                // computed for _year, the year shown in the window.
                if (eastEst.VelikonocniPondeli) // holCol je pouze pro aktualni rok, je treba vlozit velikonocni pondeli
                    holCol.Add(IDHoliday.EasterMonday(_year));

                if (eastEst.VelkyPatek) // holCol je pouze pro aktualni rok, je treba vlozit velky patek
                    holCol.Add(IDHoliday.EasterFriday(_year));

                persCol = new IDPersonCollection();

                // With useSelection, a focused tree means the selected folder node supplies the
                // persons. Otherwise the selected list items supply them through their Tag. If the
                // tree is focused but no node is selected, persCol stays empty and the count check
                // below stops the print.
                if (useSelection)
                {
                    if (treeView1.Focused)
                    {
                        if (treeView1.SelectedNode != null)
                            persCol = GetAvailablePersons(treeView1.SelectedNode);
                    }
                    else
                    {
                        foreach (ListViewItem lvi in listView1.SelectedItems)
                            persCol.Add(lvi.Tag as IDPerson);
                    }
                }
                else 
                {
                    // Without useSelection, persons are taken from the first root node of the
                    // tree. An empty tree makes this index throw, and the catch below reports it.
                    persCol = GetAvailablePersons(treeView1.Nodes[0]);
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is not restored on this path; the method returns before any prompt or
                // print.
                ExtendedMessageBox.Exception(ex, this);
                return;
            }

            // With zero persons the user only sees a zero count. Otherwise the count is shown and
            // anything but Yes cancels. For example, 5 persons give the text
            // rsNumberOfDocumentsToPrint followed by " 5." and the continue question.
            if (persCol.Count == 0)
            {
                ExtendedMessageBox.Information(rsNumberOfDocumentsToPrint + " 0.", this);
                return;
            }
            else
            {
                if (ExtendedMessageBox.Question(rsNumberOfDocumentsToPrint + " " + persCol.Count.ToString() + ".\r\n" + rsDoYouWantToContinue, this) != System.Windows.Forms.DialogResult.Yes)
                    return;
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // The bar runs from 0 to the person count and is stepped at the start of each
                // iteration, so after the last person it equals Maximum.
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = persCol.Count;
                toolStripProgressBar1.Visible = true;

                // Night work counts only when the stored value is exactly 1.
                bool bNightWork = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                // The window start is stored as one number of the form hhmm and split by integer
                // division and remainder. For instance 2200 gives hour 22 and minute 0.
                int time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int intNightWorkFromHour = time / 100;
                int intNightWorkFromMin = time % 100;

                // The window end uses the same hhmm form. For instance 600 gives hour 6 and minute
                // 0, so the window can cross midnight.
                time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int intNightWorkToHour = time / 100;
                int intNightWorkToMin = time % 100;

                foreach (IDPerson idPerson in persCol)
                {
                    toolStripProgressBar1.Value++;

                    // Personal parameters are loaded per person; only their Fund value is passed
                    // to the calculator.
                    AttendancePersonalParams attPersonalParams = _database.LoadAttendancePersonalParams(idPerson);

                    // TR
                    iPrevYearMonthIdStatus = _database.LoadPrenosIDStatus(_year, _month, idPerson.Id);

                    // The events, plan and previous-period status are all read for _month and
                    // _year, so the report covers the month the window shows.
                    IDEventList idEventList = _database.LoadIDEventList(idPerson.Id, _month, _year, false);

                    AttendancePlan attPlan = _database.LoadAttendancePlan(idPerson.Id, _month, _year);

                    // The time account list is loaded inside the loop, once per person. Each
                    // definition gets its assigned status ids before the list is handed to the
                    // calculator.
                    List<IDTimeAccount> timeAccDefs = _database.IDTimeAccountListLoad();
                    foreach (IDTimeAccount timeAccDef in timeAccDefs)
                    {
                        timeAccDef.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(timeAccDef.Id);
                    }

                    // The night window is passed to the calculator as four separate hour and
                    // minute values, in the order from-hour, from-minute, to-hour, to-minute.
                    AttendanceCalculator calc = new AttendanceCalculator(holCol, 
                                                                        breakRuleCollection, 
                                                                        idStatusCollection, 
                                                                        general, 
                                                                        idEventList, 
                                                                        _month, 
                                                                        _year, 
                                                                        attPersonalParams.Fund, 
                                                                        iPrevYearMonthIdStatus, 
                                                                        attPlan, 
                                                                        intNightWorkFromHour, 
                                                                        intNightWorkFromMin, 
                                                                        intNightWorkToHour, 
                                                                        intNightWorkToMin, 
                                                                        timeAccDefs);

                    // The summary HTML is turned into a string and sent as its own silent print
                    // job, so each person gives one document.
                    IDBrowser.PrintSilent(calc.CreateSummaryHTML(true, idPerson, 0, bNightWork).ToString());
                }

                // The bar is hidden and the cursor reset only after the loop ends without an
                // exception.
                toolStripProgressBar1.Visible = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                // An exception stops the loop at the current person; documents already sent to
                // print are not affected.
                ExtendedMessageBox.Exception(ex, this);
            }
        }

        /// <summary>
        /// Prints one simplified calendar report per person through CreateRSCReportHTML. Unlike the
        /// other two per-person print methods it has no try block and no count confirmation, so it
        /// prints for every resolved person at once and any exception leaves this method.
        /// </summary>
        private void PrintSimplifiedCalendar(bool useSelection)
        {
            if (!CheckLicence())
                return;

            // The wait cursor is set before loading and reset only at the very end.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // TR
            int iPrevYearMonthIdStatus = -1;

            // Loaded once and shared by every person's calculator below.
            BreakRuleCollection breakRuleCollection = _database.LoadBreakRuleCollection();

            IDStatusCollection idStatusCollection = _database.LoadIDStatusCollection();

            GeneralParams general = _database.LoadGeneralParams();

            IDHolidayCollection holCol = _database.LoadIDHolidayCollection();
            IDEasterSetting eastEst = _database.LoadIDEasterSetting();

            // Easter days are added to the holiday collection for _year only when the matching
            // setting is on.
            if (eastEst.VelikonocniPondeli) // holCol je pouze pro aktualni rok, je treba vlozit velikonocni pondeli
                holCol.Add(IDHoliday.EasterMonday(_year));

            if (eastEst.VelkyPatek) // holCol je pouze pro aktualni rok, je treba vlozit velky patek
                holCol.Add(IDHoliday.EasterFriday(_year));

            IDPersonCollection persCol = new IDPersonCollection();

            // Persons come from the selected tree node when the tree has focus, from the selected
            // list items otherwise, or from the first root node when useSelection is false.
            if (useSelection)
            {
                if (treeView1.Focused)
                {
                    if (treeView1.SelectedNode != null)
                        persCol = GetAvailablePersons(treeView1.SelectedNode);
                }
                else
                {
                    foreach (ListViewItem lvi in listView1.SelectedItems)
                        persCol.Add(lvi.Tag as IDPerson);
                }
            }
            else 
            {
                persCol = GetAvailablePersons(treeView1.Nodes[0]);
            }

            // The bar's Maximum is the person count, and it is stepped once per person at the top
            // of the loop.
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = persCol.Count;
            toolStripProgressBar1.Visible = true;

            bool bNightWork = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1; 
            // The start time is stored as hhmm. For instance 2200 splits into hour 22 and minute
            // 0.
            int time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
            int intNightWorkFromHour = time / 100;
            int intNightWorkFromMin = time % 100;

            // The end time uses the same hhmm split. For instance 600 gives hour 6 and minute 0.
            time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
            int intNightWorkToHour = time / 100;
            int intNightWorkToMin = time % 100;

            foreach (IDPerson idPerson in persCol)
            {
                toolStripProgressBar1.Value++;

                AttendancePersonalParams attPersonalParams = _database.LoadAttendancePersonalParams(idPerson);

                // TR
                iPrevYearMonthIdStatus = _database.LoadPrenosIDStatus(_year, _month, idPerson.Id);

                IDEventList idEventList = _database.LoadIDEventList(idPerson.Id, _month, _year, false);

                AttendancePlan attPlan = _database.LoadAttendancePlan(idPerson.Id, _month, _year);

                // Time account definitions are reloaded for each person, and their assigned status
                // ids are filled before use.
                List<IDTimeAccount> timeAccDefs = _database.IDTimeAccountListLoad();
                foreach (IDTimeAccount timeAccDef in timeAccDefs)
                {
                    timeAccDef.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(timeAccDef.Id);
                }

                AttendanceCalculator calc = new AttendanceCalculator(holCol,
                                                                        breakRuleCollection,
                                                                        idStatusCollection,
                                                                        general,
                                                                        idEventList,
                                                                        _month,
                                                                        _year,
                                                                        attPersonalParams.Fund,
                                                                        iPrevYearMonthIdStatus,
                                                                        attPlan,
                                                                        intNightWorkFromHour,
                                                                        intNightWorkFromMin,
                                                                        intNightWorkToHour,
                                                                        intNightWorkToMin, 
                                                                        timeAccDefs);

                // Each person's report is printed silently as a separate document.
                IDBrowser.PrintSilent(calc.CreateRSCReportHTML(true, idPerson, 0).ToString());
            }

            toolStripProgressBar1.Visible = false;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Prints one full calendar document per person. The flow is the same two-phase flow as
        /// PrintSummaries: load and select inside a try block, confirm the count, then print inside
        /// a second try block. The only difference is that the HTML comes from CreateCalendarHTML.
        /// </summary>
        private void PrintCalendar(bool useSelection)
        {
            if (!CheckLicence())
                return;

            // Declared before the try block so the confirmation and print phases can still use
            // them after it ends.
            IDPersonCollection persCol = null;
            int iPrevYearMonthIdStatus = -1;
            BreakRuleCollection breakRuleCollection = null;
            IDStatusCollection idStatusCollection = null;
            GeneralParams general = null;
            IDHolidayCollection holCol = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Shared inputs, loaded once for all persons.
                breakRuleCollection = _database.LoadBreakRuleCollection();

                idStatusCollection = _database.LoadIDStatusCollection();

                general = _database.LoadGeneralParams();

                holCol = _database.LoadIDHolidayCollection();
                IDEasterSetting eastEst = _database.LoadIDEasterSetting();

                // Easter days join the holiday collection for _year only when the matching setting
                // is on.
                if (eastEst.VelikonocniPondeli) // holCol je pouze pro aktualni rok, je treba vlozit velikonocni pondeli
                    holCol.Add(IDHoliday.EasterMonday(_year));

                if (eastEst.VelkyPatek) // holCol je pouze pro aktualni rok, je treba vlozit velky patek
                    holCol.Add(IDHoliday.EasterFriday(_year));

                persCol = new IDPersonCollection();

                // If the tree has focus but no node is selected, the collection stays empty and
                // the zero-count message is shown.
                if (useSelection)
                {
                    if (treeView1.Focused)
                    {
                        if (treeView1.SelectedNode != null)
                            persCol = GetAvailablePersons(treeView1.SelectedNode);
                    }
                    else
                    {
                        foreach (ListViewItem lvi in listView1.SelectedItems)
                            persCol.Add(lvi.Tag as IDPerson);
                    }
                }
                else 
                {
                    // Without useSelection, the persons come from the first root node of the tree.
                    persCol = GetAvailablePersons(treeView1.Nodes[0]);
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            { 
                // A failure while loading or selecting ends the method here, before any prompt.
                ExtendedMessageBox.Exception(ex, this);
                return;
            }

            // Zero persons only shows the zero count. Otherwise the real count is shown and
            // anything but Yes cancels.
            if (persCol.Count == 0)
            {
                ExtendedMessageBox.Information(rsNumberOfDocumentsToPrint + " 0.", this);
                return;
            }
            else
            {
                if (ExtendedMessageBox.Question(rsNumberOfDocumentsToPrint + " " + persCol.Count.ToString() + ".\r\n" + rsDoYouWantToContinue, this) != System.Windows.Forms.DialogResult.Yes)
                    return;
            }

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = persCol.Count;
                toolStripProgressBar1.Visible = true;

                // The stored flag turns on night work only when it equals 1.
                bool bNightWork = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                // The hhmm value is split by 100, so 2200 gives hour 22 and minute 0.
                int time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int intNightWorkFromHour = time / 100;
                int intNightWorkFromMin = time % 100;

                // The end time is split the same way, so 600 gives hour 6 and minute 0.
                time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int intNightWorkToHour = time / 100;
                int intNightWorkToMin = time % 100;

                foreach (IDPerson idPerson in persCol)
                {
                    toolStripProgressBar1.Value++;

                    AttendancePersonalParams attPersonalParams = _database.LoadAttendancePersonalParams(idPerson);

                    // TR
                    iPrevYearMonthIdStatus = _database.LoadPrenosIDStatus(_year, _month, idPerson.Id);

                    IDEventList idEventList = _database.LoadIDEventList(idPerson.Id, _month, _year, false);

                    AttendancePlan attPlan = _database.LoadAttendancePlan(idPerson.Id, _month, _year);

                    // Time account definitions and their assigned status ids are reloaded for
                    // every person.
                    List<IDTimeAccount> timeAccDefs = _database.IDTimeAccountListLoad();
                    foreach (IDTimeAccount timeAccDef in timeAccDefs)
                    {
                        timeAccDef.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(timeAccDef.Id);
                    }

                    AttendanceCalculator calc = new AttendanceCalculator(holCol,
                                                                            breakRuleCollection,
                                                                            idStatusCollection,
                                                                            general,
                                                                            idEventList,
                                                                            _month,
                                                                            _year,
                                                                            attPersonalParams.Fund,
                                                                            iPrevYearMonthIdStatus,
                                                                            attPlan,
                                                                            intNightWorkFromHour,
                                                                            intNightWorkFromMin,
                                                                            intNightWorkToHour,
                                                                            intNightWorkToMin,
                                                                            timeAccDefs);

                    // The night-work flag is passed to the calendar HTML so it can include night
                    // data.
                    IDBrowser.PrintSilent(calc.CreateCalendarHTML(true, idPerson, 0, bNightWork).ToString());
                }

                toolStripProgressBar1.Visible = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                ExtendedMessageBox.Exception(ex, this);
            }
        }

        /// <summary>
        /// Builds one brief table with a header row and one row per person. It opens the table in
        /// the browser when preview is set, prints it silently otherwise, or, with exportToCSV,
        /// writes the CSV lines to a file. Only the CSV path collects persons with invalid calendar
        /// lines and offers to open one of them afterwards.
        /// </summary>
        private void PrintBrief(bool useSelection, bool preview, bool exportToCSV)
        {
            if (!CheckLicence())
                return;

            // Filled only on the CSV path and read after the main try block, so persons collected
            // before an exception are still offered.
            List<IDPerson> errors = new List<IDPerson>();

            // The file is chosen before any data is loaded, so cancelling the dialog costs no
            // database work.
            if (exportToCSV)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = ".csv";
                sfd.Filter = rsCSVFileFilter + "|*.csv";
                // When no earlier export file is remembered the dialog opens in the user's
                // documents folder. Otherwise it opens at the last file's folder with that file
                // preselected.
                if (_lastCSVExportFile == string.Empty)
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                else
                {
                    sfd.InitialDirectory = Path.GetDirectoryName(_lastCSVExportFile);
                    sfd.FileName = _lastCSVExportFile;
                }

                // The chosen path is remembered in _lastCSVExportFile for the next export and is
                // also the path written at the end.
                if (sfd.ShowDialog() == DialogResult.OK)
                    _lastCSVExportFile = sfd.FileName;
                else
                    return;
            }

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The CSV text is built alongside the HTML even when only printing; it is written
                // out only when exportToCSV is set.
                StringBuilder csv = new StringBuilder();

                // The night-work flag is true only for the stored value 1. It decides the extra
                // night and note columns in both the HTML and the CSV header.
                bool bNightWork = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                // The start time is stored as hhmm. For instance 2200 gives hour 22 and minute 0.
                int time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int intNightWorkFromHour = time / 100;
                int intNightWorkFromMin = time % 100;

                // The end time uses the same form. For instance 600 gives hour 6 and minute 0.
                time = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int intNightWorkToHour = time / 100;
                int intNightWorkToMin = time % 100;

                // TR
                int iPrevYearMonthIdStatus = -1;

                // These inputs are loaded once and shared by every row's calculator.
                BreakRuleCollection breakRuleCollection = _database.LoadBreakRuleCollection();

                IDStatusCollection idStatusCollection = _database.LoadIDStatusCollection();

                GeneralParams general = _database.LoadGeneralParams();

                IDHolidayCollection holCol = _database.LoadIDHolidayCollection();
                IDEasterSetting eastEst = _database.LoadIDEasterSetting();

                // The Easter days are added before the holiday count below, so they are counted
                // when they fall in _month.
                if (eastEst.VelikonocniPondeli) // holCol je pouze pro aktualni rok, je treba vlozit velikonocni pondeli
                    holCol.Add(IDHoliday.EasterMonday(_year));

                if (eastEst.VelkyPatek) // holCol je pouze pro aktualni rok, je treba vlozit velky patek
                    holCol.Add(IDHoliday.EasterFriday(_year));

                // zde pocitat svatky v mesici
                int intHolidaysCount = 0;
                // Counts the entries in holCol whose Month equals _month. For example, two
                // holidays in _month, one of them the added Easter Monday, give 2, and the header
                // then shows rsHoliday with " (2)".
                foreach (IDHoliday holDate in holCol)
                {
                    if (holDate.Month == _month)
                        intHolidaysCount++;
                }

                IDPersonCollection persCol = new IDPersonCollection();

                // Persons come from the selected tree node when the tree has focus, from the
                // selected list items otherwise, or from the first root node when useSelection is
                // false.
                if (useSelection)
                {
                    if (treeView1.Focused)
                    {
                        if (treeView1.SelectedNode != null)
                            persCol = GetAvailablePersons(treeView1.SelectedNode);
                    }
                    else
                    {
                        foreach (ListViewItem lvi in listView1.SelectedItems)
                            persCol.Add(lvi.Tag as IDPerson);
                    }
                }
                else
                {
                    persCol = GetAvailablePersons(treeView1.Nodes[0]);
                }

                // Only print and preview ask for confirmation. The CSV path already got consent
                // from the file dialog and also writes a file when no person is resolved.
                if (!exportToCSV)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                    if (persCol.Count == 0)
                    {
                        ExtendedMessageBox.Information(rsNumberOfDocumentsToPrint + " 0.", this); 
                        return;
                    }
                    else
                    {
                        // The count shown is fixed at 1 because all persons go into one combined
                        // document.
                        if (ExtendedMessageBox.Question(rsNumberOfDocumentsToPrint + " 1.\r\n" + rsDoYouWantToContinue, this) != System.Windows.Forms.DialogResult.Yes)
                            return;
                    }

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                }

                // CAST 1 - HLAVICKA
                StringBuilder html = new StringBuilder();
                // The page uses a small sans-serif font and a collapsed, full-width bordered table
                // so that many columns fit on one page.
                html.Append(HTMLUtils.DocType401());
                html.Append(HTMLUtils.toHTML());
                html.Append(HTMLUtils.Header(string.Empty, "body {font-size: 50%; font-family: Sans-Serif;} table {border-collapse: collapse; width: 100%;} td {border: 1px solid black; padding: 0.1em 0.2em 0.1em 0.2em;} th {border: 1px solid black;}", string.Empty));
                html.Append(HTMLUtils.toBody());
                html.Append(HTMLUtils.toTable());
                html.Append(HTMLUtils.toTR());
                // The header order here must match the cell order that CreateBriefHTMLLine writes
                // for each row.
                html.Append(HTMLUtils.tableHeaderCell(rsNameAndFamily));
                html.Append(HTMLUtils.tableHeaderCell(rsPersonalNo));
                html.Append(HTMLUtils.tableHeaderCell(rsFPD));
                html.Append(HTMLUtils.tableHeaderCell(rsWorkingHoursTotal));
                html.Append(HTMLUtils.tableHeaderCell(rsBalance));
                html.Append(HTMLUtils.tableHeaderCell(rsWorkingHoursWorkingDays));
                // The night column follows the working-days column only when night work is on; the
                // rows are built with the same flag.
                if (bNightWork)
                    html.Append(HTMLUtils.tableHeaderCell(rsWorkingHoursWorkingDaysNight));
                html.Append(HTMLUtils.tableHeaderCell(rsSunSat));
                // The holiday header carries the number of holidays in the month counted above.
                html.Append(HTMLUtils.tableHeaderCell(rsHoliday + " (" + intHolidaysCount.ToString() + ")"));

                // podle zakazek hlavicka vložena zvlášť
                foreach (IDStatus idStatus in idStatusCollection)
                {
                    // One column per status marked ShowInBrief, in the collection's order, follows
                    // the fixed columns.
                    if (idStatus.ShowInBrief)
                        html.Append(HTMLUtils.tableHeaderCell(idStatus.Name));
                }

                // The night-work extra columns come last, after the status columns.
                if (bNightWork)
                {
                    html.Append(HTMLUtils.tableHeaderCell(rsUhrazenka));
                    html.Append(HTMLUtils.tableHeaderCell(rsNote));
                }

                // last - CSV
                if (_csvExportSetting.Header)
                {
                    string headersCSV = string.Empty;
                    // A site id column leads the header only when a site id is set. Each data line
                    // gets the same prefix further down, so the columns stay aligned.
                    if (_systemProperties.SiteId != string.Empty)
                        headersCSV = rsSiteID + _csvExportSetting.SplitChar.ToString();

                    // Every label goes through Strings.AdjustCSV with the configured separator
                    // before it is joined.
                    headersCSV += Strings.AdjustCSV(rsNameAndFamily, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsPersonalNo, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsFPD, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsWorkingHoursTotal, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsBalance, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsWorkingHoursWorkingDays, _csvExportSetting.SplitChar.ToString(), false);
                    if (bNightWork)
                        headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsWorkingHoursWorkingDaysNight, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsSunSat, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsHoliday, _csvExportSetting.SplitChar.ToString(), false);
                    // Unlike the HTML header, which has one holiday column with the count in its
                    // text, the CSV header has three holiday columns: holiday, holidays count and
                    // holidays workload.
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsHolidaysCount, _csvExportSetting.SplitChar.ToString(), false);
                    headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsHolidaysWorkload, _csvExportSetting.SplitChar.ToString(), false);

                    // The status columns follow the same ShowInBrief filter and order as the HTML
                    // header.
                    foreach (IDStatus idStatus in idStatusCollection)
                    {
                        if (idStatus.ShowInBrief)
                            headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(idStatus.Name, _csvExportSetting.SplitChar.ToString(), false);
                    }

                    if (bNightWork)
                    {
                        headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsUhrazenka, _csvExportSetting.SplitChar.ToString(), false);
                        headersCSV += _csvExportSetting.SplitChar.ToString() + Strings.AdjustCSV(rsNote, _csvExportSetting.SplitChar.ToString(), false);
                    }

                    csv.AppendLine(headersCSV);
                }

                // The HTML header row is closed only here, after the CSV header, so all header
                // cells fall inside one row.
                html.Append(HTMLUtils.tcTR());

                // CAST 2 - JEDEN RADEK
                toolStripProgressBar1.Value = 0;
                // The bar runs from 0 to the person count and is stepped once per person.
                toolStripProgressBar1.Maximum = persCol.Count;
                toolStripProgressBar1.Visible = true;

                foreach (IDPerson idPerson in persCol)
                {
                    toolStripProgressBar1.Value++;

                    AttendancePersonalParams attPersonalParams = _database.LoadAttendancePersonalParams(idPerson);

                    // TR
                    iPrevYearMonthIdStatus = _database.LoadPrenosIDStatus(_year, _month, idPerson.Id);

                    IDEventList idEventList = _database.LoadIDEventList(idPerson.Id, _month, _year, false);

                    AttendancePlan attPlan = _database.LoadAttendancePlan(idPerson.Id, _month, _year);

                    // Time account definitions are reloaded for each row, with their assigned
                    // status ids filled before the calculator gets them.
                    List<IDTimeAccount> timeAccDefs = _database.IDTimeAccountListLoad();
                    foreach (IDTimeAccount timeAccDef in timeAccDefs)
                    {
                        timeAccDef.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(timeAccDef.Id);
                    }

                    string csvLine;

                    AttendanceCalculator calc = new AttendanceCalculator(holCol,
                                                                        breakRuleCollection,
                                                                        idStatusCollection,
                                                                        general,
                                                                        idEventList,
                                                                        _month,
                                                                        _year,
                                                                        attPersonalParams.Fund,
                                                                        iPrevYearMonthIdStatus,
                                                                        attPlan,
                                                                        intNightWorkFromHour,
                                                                        intNightWorkFromMin,
                                                                        intNightWorkToHour,
                                                                        intNightWorkToMin,
                                                                        timeAccDefs);
                    // The separator must be set before CreateBriefHTMLLine so the CSV line it
                    // returns uses the configured character.
                    calc.CSVSeparator = _csvExportSetting.SplitChar.ToString();

                    // One call yields both the HTML row, appended to the table, and the matching
                    // CSV line through the out parameter.
                    html.Append(calc.CreateBriefHTMLLine(true, idPerson, bNightWork, false, out csvLine));

                    if (exportToCSV)
                    {
                        // The site id prefix matches the extra leading column added to the CSV
                        // header.
                        if (_systemProperties.SiteId != string.Empty)
                            csvLine = _systemProperties.SiteId + _csvExportSetting.SplitChar.ToString() + csvLine;

                        csv.AppendLine(csvLine);

                        // pokud je alespon 1 řádek kalendáře chybný, tak vložení do chybne IDPerson
                        List<BriefCalendarLineData> bcld = calc.GetCalendarLines();
                        for (int i = 0; i < bcld.Count; i++)
                        {
                            if (bcld[i].ValidData == false)
                            {
                                // mam chyby
                                errors.Add(idPerson);
                                break;
                            }
                        }
                    }
                }

                // The table, body and html tags are closed in reverse order of opening.
                toolStripProgressBar1.Visible = false;
                html.Append(HTMLUtils.tcTable());
                html.Append(HTMLUtils.tcBody());
                html.Append(HTMLUtils.tcHTML());

                if (exportToCSV)
                {
                    // The file is overwritten, not appended to, using the encoding from the CSV
                    // export setting.
                    StreamWriter h1 = new StreamWriter(_lastCSVExportFile, false, _csvExportSetting.Encoding, 65535);
                    h1.Write(csv);
                    h1.Close();
                }
                else
                {
                    // The same HTML string goes to the browser when preview is set, or to a silent
                    // print otherwise.
                    if (preview)
                        IDBrowser.Browser.OpenString(html.ToString());
                    else
                        IDBrowser.PrintSilent(html.ToString());
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                // Errors here are shown as a plain message box with only the exception message.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The error list is offered only after a CSV export, and also after a failed one if
            // some persons were collected first.
            if (exportToCSV && errors.Count > 0)
            {
                // The dialog lets the user pick one of the persons with inconsistent data; a null
                // result means nothing was picked and nothing changes.
                IDPerson idPerson = PersonListDlg.SelectIDPerson(errors, System.Windows.Forms.MessageBoxIcon.Exclamation, DiaText.Dictionary[DiaText.UPOZORNENI], rsInconsistentDataFound);
                if (idPerson != null)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    // The person's parent folder is found in the tree by id and selected there,
                    // before the list is searched for the person.
                    TreeNode node = FindNode(idPerson.ParentFolder.Id, treeView1.Nodes);
                    treeView1.SelectedNode = node;

                    // Items are matched by person Id. On each match the previous selection is
                    // cleared and the item is selected and scrolled into view.
                    foreach (ListViewItem lvi in listView1.Items)
                    {
                        if ((lvi.Tag as IDPerson).Id == idPerson.Id)
                        {
                            listView1.SelectedItems.Clear();
                            lvi.Selected = true;
                            listView1.EnsureVisible(lvi.Index);
                        }
                    }

                    // Shows the calendar in the attendance control once the list selection has
                    // been set.
                    attendanceControl1.ShowCalendar();

                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Prints summaries for the current selection; PrintSummaries also checks the licence
        /// itself.
        /// </summary>
        private void vybranéOsobníListyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence())
                return;

            PrintSummaries(true);
        }

        /// <summary>
        /// Prints summaries for every person under the first root node.
        /// </summary>
        private void osobníListyVAktuálníSložceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence())
                return;

            PrintSummaries(false);
        }

        /// <summary>
        /// Prints calendars for the current tree or list selection.
        /// </summary>
        private void printCalendarForSelectedPersonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence())
                return;

            PrintCalendar(true);
        }

        /// <summary>
        /// Prints calendars for every person under the first root node.
        /// </summary>
        private void printCalendarForAllPersonsInCurrentFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence())
                return;

            PrintCalendar(false);
        }

        /// <summary>
        /// Translates the form and then calls LoadStrings, in that order.
        /// </summary>
        private void mainWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TranslationManager.Manager.Translate(this);

            LoadStrings();
        }

        private void environmentConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is filled with the current reader and CSV settings. They are copied back
            // only when the user confirms with OK; any other result leaves them as they were.
            EditEnvironmentCfgDlg cfgDlg = new EditEnvironmentCfgDlg();
            cfgDlg.MicroReaderAddress = _microReader.ServerAddress;
            cfgDlg.MicroReaderPort = _microReader.ServerPort;
            cfgDlg.MicroReaderEnabled = _microReader.Enabled;
            cfgDlg.CSVExportSetting = _csvExportSetting;
            if (cfgDlg.ShowDialog() == DialogResult.OK)
            {
                _microReader.ServerAddress = cfgDlg.MicroReaderAddress;
                _microReader.ServerPort = cfgDlg.MicroReaderPort;
                _microReader.Enabled = cfgDlg.MicroReaderEnabled;
                _csvExportSetting = cfgDlg.CSVExportSetting;
            }
        }

        private void listView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all items only when Control is the sole modifier, Return opens the
            // person editor, and Delete only shows a warning.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                foreach (ListViewItem lvi in listView1.Items)
                    lvi.Selected = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.EditPerson();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                MessageBox.Show(rsCannotDeletePerson, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void attendanceControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TranslationManager.Manager.Translate(attendanceControl1);
        }

        private void attendanceCoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A calculator is created with no arguments only so it can be passed to the
            // translation manager.
            AttendanceCalculator ac = new AttendanceCalculator();
            TranslationManager.Manager.Translate(ac);
        }

        private void uživatelskáPříručkaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The help file is looked for in the folder of the executing assembly.
            string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            char c = Path.DirectorySeparatorChar;

            if (File.Exists(s + c + PDFHelp.HelpFileName))
                PDFHelp.ShowHelp(PDFHelp.HelpFileName);
            else
            {
                // When the file is missing, the user is asked, and Yes calls the download menu
                // handler directly.
                if (MessageBox.Show(rsNoManual1 + "\r\n" + rsNoManual2, rsQuery, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    downloadManualToolStripMenuItem_Click(this, EventArgs.Empty);
            }
        }
    }
}
