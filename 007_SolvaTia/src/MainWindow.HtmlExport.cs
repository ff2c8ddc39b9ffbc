/*
 * Handles the main window's help, about and server-change menu commands, and exports monthly
 * attendance pages for each person as HTML files. The download handler streams a help file from a
 * web server into the program's folder and updates a progress box as it goes. Each export handler
 * first runs CheckLicence, then lets the user pick a folder kept in _exportFolder, collects
 * persons from the tree or the list view, and writes one file per person. The builder methods all
 * load the same database data for _month and _year and build an AttendanceCalculator from it. They
 * then differ in which HTML they render and whether they wrap it in a full page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using VallaFen.Dialogs;
using VallaFen.Utils;
using System.Resources;
using VallaFen.Database;
using VallaFen.Core;
using SolvaTia.WinFormUtils;
using SolvaTia.Core;
using VallaFen.PDFHelp;
using RALLARIO.Llt;

namespace SolvaTia
{
    public partial class MainWindow : Form, ITranslatable
    {
        #region //UserInterfaceEvents
        /// <summary>
        /// Downloads the file named by PDFHelp.HelpFileName into the folder of the running assembly
        /// and then offers to open it. uživatelskáPříručkaToolStripMenuItem is disabled for the
        /// whole transfer because Application.DoEvents in the loop lets clicks through, so its
        /// handler cannot run while the file is still being written. The finally block re-enables
        /// it whether the download succeeds or fails.
        /// </summary>
        private void downloadManualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ProgressBox progressBox = null;
            HttpWebResponse Response = null;
            Stream ReadStream = null;
            FileStream WriteStream = null;
            uživatelskáPříručkaToolStripMenuItem.Enabled = false;
            // ok becomes true only after the read loop reaches end of stream without an exception,
            // so the offer to view the manual appears only after a complete download.
            bool ok = false;
            try
            {
                string myPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                // FileMode.Create truncates any existing file of that name, so a download that
                // stops early leaves a partial or empty file in its place.
                WriteStream = new FileStream(myPath + Path.DirectorySeparatorChar + PDFHelp.HelpFileName, FileMode.Create);
                int readSize;
                // Each Read fills at most 999 bytes, and the same count is passed to Read below.
                byte[] data = new byte[999];

                // The request path is a fixed base joined with PDFHelp.HelpFileName, so the local
                // file and the remote file share the same name.
                HttpWebRequest Request = (HttpWebRequest)WebRequest.Create("http://www.vendor.example/files/" + PDFHelp.HelpFileName);
                Response = (HttpWebResponse)Request.GetResponse();
                // ReadStream comes from a second GetResponse call, while Response keeps the first
                // one for its ContentLength; finally closes both.
                ReadStream = Request.GetResponse().GetResponseStream();

                // total and provido are doubles, so the percentage and kilobyte values below use
                // floating division, and Math.Floor then drops the fraction; for example, 2048
                // bytes show as 2 KB.
                double total = Convert.ToInt32(Response.ContentLength);
                double provido = 0;

                // The progress box runs on a 0 to 100 percentage scale rather than in bytes, and
                // its prompt starts at 0 of the total kilobytes.
                progressBox = ProgressBox.Show(rsUpgradeManual, string.Format(rsDownload, 0, Math.Floor(total / 1024).ToString()), 0, 100);

                do
                {
                    // Read returns 0 only at end of stream. That zero-length chunk is still passed
                    // to Write, which writes nothing, and the loop condition then ends the loop.
                    readSize = ReadStream.Read(data, 0, 999);
                    WriteStream.Write(data, 0, readSize);
                    // The percentage is taken before provido grows, so it lags one chunk behind.
                    // With a total of 2048, the passes show 0, 48 and 97 while provido becomes
                    // 999, 1998 and 2048. The final empty read then finds provido equal to total
                    // and shows 100 with the done prompt. If the reported length is zero or
                    // negative, the else branch runs from the first pass.
                    if (provido < total)
                    {
                        progressBox.Value = (int)Math.Floor(provido / total * 100);
                        provido += (double)readSize;
                        // The prompt shows the downloaded and total kilobytes, both floored.
                        progressBox.Prompt = string.Format(rsDownload, Math.Floor(provido / 1024).ToString(), Math.Floor(total / 1024).ToString());
                    }
                    else
                    {
                        progressBox.Value = 100;
                        progressBox.Prompt = rsDownloadDone;
                    }
                    // The transfer runs on the UI thread, so pending messages are processed here
                    // to let the progress box repaint and the form respond.
                    Application.DoEvents();
                }
                while (readSize > 0);
                ok = true;
            }
            catch (Exception ex)
            {
                // A failure in the request, the response stream or the local file is reported by
                // its message text, and ok stays false.
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                // Each object is closed only if it was created, because an exception can occur
                // before some of them are assigned.
                if (progressBox != null) progressBox.Close();
                if (ReadStream != null) ReadStream.Close();
                if (Response != null) Response.Close();
                if (WriteStream != null) WriteStream.Close();
                uživatelskáPříručkaToolStripMenuItem.Enabled = true;
            }
            // This runs after finally, so the progress box is already closed and the menu item
            // enabled again. A Yes answer calls the manual item's click handler directly.
            if (ok && MessageBox.Show(rsViewManual1 + "\r\n" + rsViewManual2, rsQuery, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                uživatelskáPříručkaToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        private void helpFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes PDFHelp.Manager to the shared TranslationManager's Translate method.
            TranslationManager.Manager.Translate(VallaFen.PDFHelp.PDFHelp.Manager);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the about dialog and passes it the form's _database instance.
            AboutDlg.Show(_database);
        }

        private void changeSQLServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only a Yes answer sets _changeSQLServer and closes the main window. The flag is set
            // first so it already holds while the form closes.
            if (MessageBox.Show(rsChangeServer1 + "\r\n" + rsChangeServer2, DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _changeSQLServer = true;
                Close();
            }
        }
        #endregion
        //PODORUTINY
        #region //Subroutines
        private bool CheckLicence()
        {
            // Asks the database for the result of the HTML export routine code checked against
            // _minDBVersion, then tests three conditions in a fixed order. The first condition
            // that fails shows its message and returns false, so the user sees at most one
            // message.
            LltResult r = _database.GetAPSLltResult((int)RoutineCodes.rcExportHTML, _minDBVersion);
            if (!r.DBVersionSufficient)
            {
                // The message is filled with the actual database version and the required
                // _minDBVersion.
                MessageBox.Show(String.Format(rsDBVersionSufficient, _database.Version, _minDBVersion), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!r.APSServerVersionSufficient)
            {
                MessageBox.Show(String.Format(rsAPSServerVersionInSufficient, _minDBVersion), DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!r.LicensesSufficient)
            {
                MessageBox.Show(rsLicenceViolation, DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds only the monthly summary HTML for one person from a newly built
        /// AttendanceCalculator. Whatever CreateSummaryHTML returns is passed back without extra
        /// wrapping.
        /// </summary>
        private StringBuilder CreatePersonHTMLSummary(IDPerson person)
        {
            try
            {
                // A stored value of 1 turns viceDnu on. Any other value, including the default 0,
                // leaves it off.
                bool viceDnu = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                // The setting is one hhmm number split by integer division and remainder: the
                // default 2200 gives nocOd 22 and nocOdMin 0, and a stored 630 would give 6 and
                // 30.
                int noc = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int nocOd = noc / 100;
                int nocOdMin = noc % 100;
                // The second setting uses the same split, so the default 600 gives nocDo 6 and
                // nocDoMin 0.
                int noc2 = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int nocDo = noc2 / 100;
                int nocDoMin = noc2 % 100;

                AttendancePersonalParams apParams = _database.LoadAttendancePersonalParams(person);
                // Events are loaded for the person in the month held by _month and _year, which
                // every builder and export here shares.
                IDEventList events = _database.LoadIDEventList(person.Id, _month, _year, false);
                BreakRuleCollection breakRules = _database.LoadBreakRuleCollection();
                IDStatusCollection statuses = _database.LoadIDStatusCollection();
                GeneralParams gParams = _database.LoadGeneralParams();
                int prenSaldoId = _database.LoadPrenosIDStatus(_year, _month, person.Id);
                IDHolidayCollection holidays = _database.LoadIDHolidayCollection();
                IDEasterSetting esParams = _database.LoadIDEasterSetting();
                // The two Easter days are added to the loaded holidays for _year only when the
                // Easter setting enables them.
                if (esParams.VelikonocniPondeli)
                    holidays.Add(IDHoliday.EasterMonday(_year));
                if (esParams.VelkyPatek)
                    holidays.Add(IDHoliday.EasterFriday(_year));
                AttendancePlan plan = _database.LoadAttendancePlan(person.Id,_month,_year);
                List<IDTimeAccount> timeAccount = _database.IDTimeAccountListLoad();
                // Each time account gets its assigned status ids through a separate query, one
                // database call per account, before the calculator receives the list.
                foreach (IDTimeAccount ita in timeAccount)
                {
                    ita.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(ita.Id);
                }

                // The calculator gets a clone of the event list rather than the loaded list
                // itself. If Clone returned another type, the as cast would pass null.
                AttendanceCalculator ac = new AttendanceCalculator(holidays, breakRules, statuses, gParams, events.Clone() as IDEventList, _month, _year, apParams.Fund, prenSaldoId, plan, nocOd, nocOdMin, nocDo, nocDoMin, timeAccount);
                return ac.CreateSummaryHTML(true, person, 0, viceDnu);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds a complete page for one person, with a calendar and the summary below it, from
        /// the same data that CreatePersonHTMLSummary loads.
        /// </summary>
        private StringBuilder CreatePersonHTMLSimplyfiedCalendarAndSummary(IDPerson person)
        {
            try
            {
                bool viceDnu = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                int noc = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int nocOd = noc / 100;
                int nocOdMin = noc % 100;
                int noc2 = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int nocDo = noc2 / 100;
                int nocDoMin = noc2 % 100;

                AttendancePersonalParams apParams = _database.LoadAttendancePersonalParams(person);
                IDEventList events = _database.LoadIDEventList(person.Id, _month, _year, false);
                BreakRuleCollection breakRules = _database.LoadBreakRuleCollection();
                IDStatusCollection statuses = _database.LoadIDStatusCollection();
                GeneralParams gParams = _database.LoadGeneralParams();
                int prenSaldoId = _database.LoadPrenosIDStatus(_year, _month, person.Id);
                IDHolidayCollection holidays = _database.LoadIDHolidayCollection();
                IDEasterSetting esParams = _database.LoadIDEasterSetting();
                if (esParams.VelikonocniPondeli)
                    holidays.Add(IDHoliday.EasterMonday(_year));
                if (esParams.VelkyPatek)
                    holidays.Add(IDHoliday.EasterFriday(_year));
                AttendancePlan plan = _database.LoadAttendancePlan(person.Id, _month, _year);
                List<IDTimeAccount> timeAccount = _database.IDTimeAccountListLoad();
                foreach (IDTimeAccount ita in timeAccount)
                {
                    ita.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(ita.Id);
                }
                AttendanceCalculator ac = new AttendanceCalculator(holidays, breakRules, statuses, gParams, events.Clone() as IDEventList, _month, _year, apParams.Fund, prenSaldoId, plan, nocOd, nocOdMin, nocDo, nocDoMin, timeAccount);

                StringBuilder sbOut = new StringBuilder();
                // This CreateCalendarHTML call passes five extra flags before viceDnu. That is the
                // only difference from the shorter call in CreatePersonHTMLCalendarAndSummary.
                sbOut.Append(ac.CreateCalendarHTML(true, person, 0, true, true, true, false, false, viceDnu));
                // A tiny spacer div separates the calendar from the summary.
                sbOut.Append(@"<div style=""font-size:0.1em;"">&nbsp;</div>" + "\r\n");
                sbOut.Append(ac.CreateSummaryHTML(true, person, 0, true, false, viceDnu));

                // The wrapper pieces are inserted at index 0 in reverse order. Each insert goes
                // before everything already there, so the finished text reads doctype, html
                // opening, header, body opening, calendar, spacer, summary.
                sbOut.Insert(0, HTMLUtils.toBody());
                // The CSS joins a fixed body rule with the calculator's calendar CSS and its
                // summary CSS part, so both fragments take their styles from the one header.
                string css = "body {font-family: sans-serif; font-size: 12px; background-color: white; margin: 0px; padding: 0px;}\r\n" + ac.CalendarCss.ToString() + "\r\n" + ac.SummaryCSSPartForCreatePersonHTMLSimplyfiedCalendarAndSummary;
                // The page title is the person's text form followed by the personal number in
                // parentheses.
                sbOut.Insert(0, HTMLUtils.Header(person.ToString() + " (" + person.PersonalNumber + ")", css, string.Empty));
                sbOut.Insert(0, HTMLUtils.toHTML());
                sbOut.Insert(0, HTMLUtils.DocType401());
                return sbOut;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds the same full page as CreatePersonHTMLSimplyfiedCalendarAndSummary, except that
        /// it uses the shorter CreateCalendarHTML overload.
        /// </summary>
        private StringBuilder CreatePersonHTMLCalendarAndSummary(IDPerson person)
        {
            try
            {
                bool viceDnu = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                int noc = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int nocOd = noc / 100;
                int nocOdMin = noc % 100;
                int noc2 = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int nocDo = noc2 / 100;
                int nocDoMin = noc2 % 100;

                AttendancePersonalParams apParams = _database.LoadAttendancePersonalParams(person);
                IDEventList events = _database.LoadIDEventList(person.Id, _month, _year, false);
                BreakRuleCollection breakRules = _database.LoadBreakRuleCollection();
                IDStatusCollection statuses = _database.LoadIDStatusCollection();
                GeneralParams gParams = _database.LoadGeneralParams();
                int prenSaldoId = _database.LoadPrenosIDStatus(_year, _month, person.Id);
                IDHolidayCollection holidays = _database.LoadIDHolidayCollection();
                IDEasterSetting esParams = _database.LoadIDEasterSetting();
                if (esParams.VelikonocniPondeli)
                    holidays.Add(IDHoliday.EasterMonday(_year));
                if (esParams.VelkyPatek)
                    holidays.Add(IDHoliday.EasterFriday(_year));
                AttendancePlan plan = _database.LoadAttendancePlan(person.Id, _month, _year);
                List<IDTimeAccount> timeAccount = _database.IDTimeAccountListLoad();
                foreach (IDTimeAccount ita in timeAccount)
                {
                    ita.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(ita.Id);
                }

                AttendanceCalculator ac = new AttendanceCalculator(holidays, breakRules, statuses, gParams, events.Clone() as IDEventList, _month, _year, apParams.Fund, prenSaldoId, plan, nocOd, nocOdMin, nocDo, nocDoMin, timeAccount);

                StringBuilder sbOut = new StringBuilder();
                sbOut.Append(ac.CreateCalendarHTML(true, person, 0, viceDnu));
                sbOut.Append(@"<div style=""font-size:0.1em;"">&nbsp;</div>" + "\r\n");
                sbOut.Append(ac.CreateSummaryHTML(true, person, 0, true, false, viceDnu));

                sbOut.Insert(0, HTMLUtils.toBody());
                string css = "body {font-family: sans-serif; font-size: 12px; background-color: white; margin: 0px; padding: 0px;}\r\n" + ac.CalendarCss.ToString() + "\r\n" + ac.SummaryCSSPartForCreatePersonHTMLSimplyfiedCalendarAndSummary;
                sbOut.Insert(0, HTMLUtils.Header(person.ToString() + " (" + person.PersonalNumber + ")", css, string.Empty));
                sbOut.Insert(0, HTMLUtils.toHTML());
                sbOut.Insert(0, HTMLUtils.DocType401());
                return sbOut;
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns the HTML from CreateRSCReportHTML for one person. Data loading matches the other
        /// builders, but no viceDnu value reaches this report.
        /// </summary>
        private StringBuilder CreatePersonHTMLSimpliedCalendar(IDPerson person)
        {
            try
            {
                _database.ReadPromennaValue("Dochazka_SouhrnNoc", 0);
                int noc = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int nocOd = noc / 100;
                int nocOdMin = noc % 100;
                int noc2 = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int nocDo = noc2 / 100;
                int nocDoMin = noc2 % 100;

                AttendancePersonalParams apParams = _database.LoadAttendancePersonalParams(person);
                IDEventList events = _database.LoadIDEventList(person.Id, _month, _year, false);
                BreakRuleCollection breakRules = _database.LoadBreakRuleCollection();
                IDStatusCollection statuses = _database.LoadIDStatusCollection();
                GeneralParams gParams = _database.LoadGeneralParams();
                int prenSaldoId = _database.LoadPrenosIDStatus(_year, _month, person.Id);
                IDHolidayCollection holidays = _database.LoadIDHolidayCollection();
                IDEasterSetting esParams = _database.LoadIDEasterSetting();
                if (esParams.VelikonocniPondeli)
                    holidays.Add(IDHoliday.EasterMonday(_year));
                if (esParams.VelkyPatek)
                    holidays.Add(IDHoliday.EasterFriday(_year));
                AttendancePlan plan = _database.LoadAttendancePlan(person.Id, _month, _year);
                List<IDTimeAccount> timeAccount = _database.IDTimeAccountListLoad();
                foreach (IDTimeAccount ita in timeAccount)
                {
                    ita.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(ita.Id);
                }
                AttendanceCalculator ac = new AttendanceCalculator(holidays, breakRules, statuses, gParams, events.Clone() as IDEventList, _month, _year, apParams.Fund, prenSaldoId, plan, nocOd, nocOdMin, nocDo, nocDoMin, timeAccount);
                return ac.CreateRSCReportHTML(true, person, 0);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Returns only the calendar HTML for one person, using the same data loading and viceDnu
        /// setting as the summary builder.
        /// </summary>
        private StringBuilder CreatePersonHTMLCalendar(IDPerson person)
        {
            try
            {
                bool viceDnu = (int)_database.ReadPromennaValue("Dochazka_SouhrnNoc", 0) == 1;
                int noc = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocOd", 2200);
                int nocOd = noc / 100;
                int nocOdMin = noc % 100;
                int noc2 = (int)_database.ReadPromennaValue("Dochazka_SouhrnNocDo", 600);
                int nocDo = noc2 / 100;
                int nocDoMin = noc2 % 100;

                AttendancePersonalParams apParams = _database.LoadAttendancePersonalParams(person);
                IDEventList events = _database.LoadIDEventList(person.Id, _month, _year, false);
                BreakRuleCollection breakRules = _database.LoadBreakRuleCollection();
                IDStatusCollection statuses = _database.LoadIDStatusCollection();
                GeneralParams gParams = _database.LoadGeneralParams();
                int prenSaldoId = _database.LoadPrenosIDStatus(_year, _month, person.Id);
                IDHolidayCollection holidays = _database.LoadIDHolidayCollection();
                IDEasterSetting esParams = _database.LoadIDEasterSetting();
                if (esParams.VelikonocniPondeli)
                    holidays.Add(IDHoliday.EasterMonday(_year));
                if (esParams.VelkyPatek)
                    holidays.Add(IDHoliday.EasterFriday(_year));
                AttendancePlan plan = _database.LoadAttendancePlan(person.Id, _month, _year);
                List<IDTimeAccount> timeAccount = _database.IDTimeAccountListLoad();
                foreach (IDTimeAccount ita in timeAccount)
                {
                    ita.AssignedStatusesId = _database.IDTimeAccount_AssignedStatusesId_ListLoad(ita.Id);
                }
                AttendanceCalculator ac = new AttendanceCalculator(holidays, breakRules, statuses, gParams, events.Clone() as IDEventList, _month, _year, apParams.Fund, prenSaldoId, plan, nocOd, nocOdMin, nocDo, nocDoMin, timeAccount);
                return ac.CreateCalendarHTML(true, person, 0, viceDnu);
            }
            catch
            {
                throw;
            }
        }
        #endregion
        //EXPORT PODORUTINY
        #region //ExportSubroutines
        private void saveOverviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A failed licence check has already shown its message, so the handler just stops.
            if (!CheckLicence()) return;
            FolderBrowserDialog itemDialog = new FolderBrowserDialog();
            itemDialog.ShowNewFolderButton = true;
            // The last folder is reused as the dialog's start path, and an empty or missing folder
            // falls back to the user's Personal folder. _exportFolder changes only when the dialog
            // returns OK; Cancel exports nothing.
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            itemDialog.SelectedPath = _exportFolder;
            if (itemDialog.ShowDialog() == DialogResult.OK)
                _exportFolder = itemDialog.SelectedPath;
            else  return;

            // When the tree has focus, persons come from GetAvailablePersons on the selected node;
            // otherwise they come from the list view's selected rows, whose Tag holds the
            // IDPerson. A focused tree with no selected node leaves the collection empty, so the
            // progress box opens with a maximum of 0 and nothing is written.
            IDPersonCollection persons = new IDPersonCollection();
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
            // The progress maximum is the person count, and Value is set to i + 1 after each file,
            // so it reaches the maximum after the last one.
            ProgressBox progress = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            for (int i = 0; i < persons.Count; i++)
            {
                IDPerson person = persons[i];
                progress.Prompt = String.Format(rsExportSummary,person.ToString());
                StringBuilder sb = CreatePersonHTMLSummary(person);
                // The file name is year-month, family name and first name, id, then summary.html.
                // The year is padded to four digits and the month to two, so month 3 gives 03. The
                // writer overwrites any file of that name and writes Encoding.Unicode, which is
                // UTF-16.
                StreamWriter fs = new StreamWriter(_exportFolder + Path.DirectorySeparatorChar + _year.ToString("0000") + "-" + _month.ToString("00") + " - " + person.Family + " " + person.Name + " - " + person.Id + " - summary.html", false, System.Text.Encoding.Unicode, 1024);
                fs.Write(sb);
                fs.Close();
                progress.Value = i + 1;
            }
            progress.Close();
        }
        /// <summary>
        /// Exports the CreatePersonHTMLSimpliedCalendar output for the persons that
        /// GetAvailablePersons returns for the first root node of treeView1, whatever is currently
        /// selected.
        /// </summary>
        private void saveSimplifiedCalendarAll()
        {
            if (!CheckLicence()) return;
            FolderBrowserDialog itemDialog = new FolderBrowserDialog();
            itemDialog.ShowNewFolderButton = true;
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            itemDialog.SelectedPath = _exportFolder;
            if (itemDialog.ShowDialog() == DialogResult.OK)
                _exportFolder = itemDialog.SelectedPath;
            else return;
            IDPersonCollection persons = GetAvailablePersons(treeView1.Nodes[0]);
            ProgressBox progress = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            foreach (IDPerson person in persons)
            {
                progress.Prompt = String.Format(rsExportSummary,person.ToString());
                StringBuilder sb = CreatePersonHTMLSimpliedCalendar(person);
                // This name ends in calendar.html, the same ending
                // saveCalendarToolStripMenuItem_Click uses. Exporting both kinds to one folder for
                // the same person and month therefore keeps only the later file.
                StreamWriter fs = new StreamWriter(_exportFolder + Path.DirectorySeparatorChar + _year.ToString("0000") + "-" + _month.ToString("00") + " - " + person.Family + " " + person.Name + " - " + person.Id + " - calendar.html", false, System.Text.Encoding.Unicode, 1024);
                fs.Write(sb);
                fs.Close();
                // foreach keeps no counter, so progress uses the person's index in the collection
                // plus one.
                progress.Value = persons.IndexOf(person) + 1;
            }
            progress.Close();
        }

        /// <summary>
        /// Works like saveSimplifiedCalendarAll, except that persons come from the current tree or
        /// list selection, as in saveOverviewToolStripMenuItem_Click.
        /// </summary>
        private void saveSimplifiedCalendarSelected()
        {
            if (!CheckLicence()) return;
            FolderBrowserDialog itemDialog = new FolderBrowserDialog();
            itemDialog.ShowNewFolderButton = true;
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            itemDialog.SelectedPath = _exportFolder;
            if (itemDialog.ShowDialog() == DialogResult.OK)
                _exportFolder = itemDialog.SelectedPath;
            else return;
            IDPersonCollection persons = new IDPersonCollection();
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
            ProgressBox progress = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            for (int i = 0; i < persons.Count; i++)
            {
                IDPerson person = persons[i];
                progress.Prompt = String.Format(rsExportSummary, person.ToString());
                StringBuilder sb = CreatePersonHTMLSimpliedCalendar(person);
                StreamWriter fs = new StreamWriter(_exportFolder + Path.DirectorySeparatorChar + _year.ToString("0000") + "-" + _month.ToString("00") + " - " + person.Family + " " + person.Name + " - " + person.Id + " - calendar.html", false, System.Text.Encoding.Unicode, 1024);
                fs.Write(sb);
                fs.Close();
                progress.Value = i + 1;
            }
            progress.Close();
        }

        /// <summary>
        /// Writes the full calendar from CreatePersonHTMLCalendar for the selected persons,
        /// following the same folder and selection steps as the summary export.
        /// </summary>
        private void saveCalendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CheckLicence()) return;
            FolderBrowserDialog itemDialog = new FolderBrowserDialog();
            itemDialog.ShowNewFolderButton = true;
            if (_exportFolder == String.Empty)
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (!Directory.Exists(_exportFolder))
                _exportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            itemDialog.SelectedPath = _exportFolder;
            if (itemDialog.ShowDialog() == DialogResult.OK)
                _exportFolder = itemDialog.SelectedPath;
            else return;

            IDPersonCollection persons = new IDPersonCollection();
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
            ProgressBox progress = ProgressBox.Show(rsExportSummaries, rsExportSummaries, 0, persons.Count);
            for (int i = 0; i < persons.Count; i++)
            {
                IDPerson person = persons[i];
                progress.Prompt = String.Format(rsExportSummary,person.ToString());
                StringBuilder sb = CreatePersonHTMLCalendar(person);
                StreamWriter fs = new StreamWriter(_exportFolder + Path.DirectorySeparatorChar + _year.ToString("0000") + "-" + _month.ToString("00") + " - " + person.Family + " " + person.Name + " - " + person.Id + " - calendar.html", false, System.Text.Encoding.Unicode, 1024);
                fs.Write(sb);
                fs.Close();
                progress.Value = i + 1;
            }
            progress.Close();
        }
        #endregion
    }
}
