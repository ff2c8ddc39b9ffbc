/*
 * Shows a guard-tour log as a WinForms user control. A date range and an optional guard filter
 * select tours from a GTDatabase. Each tour becomes a ListView group headed by its id, start time,
 * path name and traversal order, and the tour's events become rows in that group. RefreshData
 * builds all groups and items first, swaps them into the list view, and then has
 * TourMonitorControl.UpdateEventItem fill in each row's text. Print and Save read back whatever
 * the list view currently shows, so they export only what the last refresh loaded. The save
 * folder, save extension, date range and list view settings are kept through ReadVisualSetting and
 * WriteVisualSetting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelriVex.GT.Database;
using System.IO;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Configuration;
using SelriVex.GT.Controls.Properties;
using VallaFen.Core;
using System.Drawing;
using System.Text;
using System.Collections.Specialized;
using VallaFen.Utils;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using TranslatableAttribute = RALLARIO.Winform.Translations.TranslatableAttribute;
using TranslationManager = RALLARIO.Winform.Translations.TranslationManager;
using DiaText = RALLARIO.Winform.Translations.DiaText;

namespace SelriVex.GT.Controls
{
    public class LogControl : UserControl, IGTControl, ITranslatable
    {
        /// <summary>
        /// Set only by the database constructor. With the parameterless constructor it stays null,
        /// so RefreshData's database calls throw inside its try and end in the error message box.
        /// </summary>
        private GTDatabase _database;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private ListView listViewLog;
        private Label labelLogDateFrom;
        private DateTimePicker dateTimePickerLogFrom;
        private Label labelLogDateTo;
        private DateTimePicker dateTimePickerLogTo;
        private Button buttonLogRefresh;
        private ColumnHeader columnHeaderActionType;
        private ColumnHeader columnHeaderActionTime;
        private ColumnHeader columnHeaderActionNote;
        private ColumnHeader columnHeaderActionMaxTime;
        private ColumnHeader columnHeaderGuard;
        private ColumnHeader columnHeaderTimeConfirm;
        private ImageList imageList2;
        private Button buttonPrintLog;
        private Button buttonSaveLog;
        private ComboBox comboBoxSelectedGuard;
        private Label labelGuard;
        private ToolTip toolTipButtons;
        /// <summary>
        /// An empty value makes the save dialog open in the user's personal documents folder. The
        /// field is overwritten after every confirmed save dialog and persisted by
        /// WriteVisualSetting.
        /// </summary>
        private string _lastResultDir = String.Empty;
        /// <summary>
        /// Only ".csv" and ".html" (any case) are honoured. buttonSaveLog_Click resets any other
        /// value to ".csv" before showing the dialog.
        /// </summary>
        private string _lastResultExtension = ".csv";

        /// <summary>
        /// These static [Translatable] strings hold the Czech default texts and are the fields
        /// TranslationManager works on in LoadStrings and GetNames. Because they are static, every
        /// LogControl instance shares whatever values were loaded last.
        /// </summary>
        [Translatable]
        private static string rsLogMenuButtonName = "Deník";

        [Translatable]
        private static string rsLogControlCaption = "Deník";

        /// <summary>
        /// Custom .NET date format: full weekday name, two-digit day, full month name, four-digit
        /// year and 24-hour time. The names come from the current thread culture.
        /// </summary>
        [Translatable]
        private static string rsTourStartDateTimeFormatString = "dddd, dd. MMMM yyyy, HH:mm:ss";

        [Translatable]
        private static string rsPath = "trasa";

        [Translatable]
        private static string rsOrder = "procházení";

        [Translatable]
        private static string rsAllGuards = "všichni strážní";

        [Translatable]
        private static string rsRefreshButton = "Aktualizovat";

        [Translatable]
        private static string rsPrintButton = "Tisknout";

        [Translatable]
        private static string rsSaveButton = "Uložit";

        /// <summary>
        /// Strings are loaded before the language-change handler is attached, so tooltips are set
        /// even if the language never changes.
        /// </summary>
        public LogControl()
        {
            InitializeComponent();
            LoadStrings();
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);

            // Gives the first day of the current month at midnight. For example, on day 17 it adds
            // -17 + 1 = -16 days, reaching day 1, and .Date drops the time of day.
            dateTimePickerLogFrom.Value = DateTime.Now.AddDays(-DateTime.Now.Day + 1).Date;
            dateTimePickerLogTo.Value = DateTime.Now.Date;
        }

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }

        /// <summary>
        /// Fills the guard filter. Guards are sorted by their ToString2 text, and the "all guards"
        /// string goes at index 0. RefreshData tells the two cases apart by the selected item's
        /// type, not by its index.
        /// </summary>
        public LogControl(GTDatabase database)
            : this()
        {
            _database = database;

            List<GTGuard> guards = _database.GetGuards();
            guards = guards.OrderBy(x => x.ToString2()).ToList();

            comboBoxSelectedGuard.Items.Clear();
            comboBoxSelectedGuard.Items.AddRange(guards.ToArray());
            // Inserted after AddRange so the text entry sits in front of every guard. LoadStrings
            // relies on that position to retranslate it.
            comboBoxSelectedGuard.Items.Insert(0, rsAllGuards);

            comboBoxSelectedGuard.SelectedIndex = 0;
            comboBoxSelectedGuard.DisplayMember = "ComboString";
        }

        #region IGTControl Members
        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        /// <summary>
        /// Runs at construction and on every language change. It replaces combo item 0 in place so
        /// the "all guards" entry follows the active language. The Count check matters because the
        /// first call, from the parameterless constructor, happens before any items exist.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);

            toolTipButtons.SetToolTip(buttonSaveLog, rsSaveButton);
            toolTipButtons.SetToolTip(buttonLogRefresh, rsRefreshButton);
            toolTipButtons.SetToolTip(buttonPrintLog, rsPrintButton);

            if (comboBoxSelectedGuard.Items.Count > 0)
            {
                comboBoxSelectedGuard.Items[0] = rsAllGuards;
            }
        }

        public string GetButtonText()
        {
            return LogControl.rsLogMenuButtonName;
        }

        /// <summary>
        /// Builds a new button on each call, with this control in Tag. The toolbar bitmap is cloned
        /// so each button gets its own image object rather than the shared resource.
        /// </summary>
        public Button GetButton()
        {
            return new Button()
            {
                Text = LogControl.rsLogMenuButtonName,
                Tag = this,
                TextAlign = ContentAlignment.BottomCenter,
                Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 238),
                UseVisualStyleBackColor = true,
                Image = Resources.GT_ToolBarIcon_Log.Clone() as Bitmap,
                TextImageRelation = TextImageRelation.ImageAboveText
            };
        }

        public string GetCaption()
        {
            return LogControl.rsLogControlCaption;
        }

        /// <summary>
        /// Picks the tours, then builds one group and its event items per tour in plain lists,
        /// without touching the list view. Only then does it replace the list view's contents,
        /// between BeginUpdate and the EndUpdate in finally. Any exception, including from the
        /// database, is shown in a message box and leaves the cursor restored.
        /// </summary>
        public void RefreshData()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                List<GTTour> tours = null;
                if (comboBoxSelectedGuard.SelectedItem is GTGuard)
                {
                    tours = _database.GetTours(dateTimePickerLogFrom.Value, dateTimePickerLogTo.Value, comboBoxSelectedGuard.SelectedItem as GTGuard);
                }
                else
                {
                    tours = _database.GetTours(dateTimePickerLogFrom.Value, dateTimePickerLogTo.Value);
                }

                var groups = new List<ListViewGroup>();
                var items = new List<ListViewItem>();

                foreach (var tour in tours)
                {
                    // Each tour costs a GetPath and a GetEvents call. A path that cannot be found
                    // shows GeneralTexts.rsNotFound, and a tour type outside the three listed
                    // cases leaves the order text empty.
                    GTPath path = _database.GetPath(tour.Id_Path);
                    string pathName = GeneralTexts.rsNotFound;
                    string order = string.Empty;
                    if (path != null)
                    {
                        pathName = path.Name;
                    }
                    switch (tour.TourType)
                    {
                        case GTTour.TourTypes.Direct:
                            order = GeneralTexts.rsDirect;
                            break;
                        case GTTour.TourTypes.Reverse:
                            order = GeneralTexts.rsReverse;
                            break;
                        case GTTour.TourTypes.Random:
                            order = GeneralTexts.rsRandom;
                            break;
                    }

                    // Group header example: a tour with Id 42 on path "A" in direct order gives
                    // "#00000042 (<start>), trasa: A, procházení: <rsDirect text>". The id is
                    // zero-padded to eight digits.
                    ListViewGroup group = new ListViewGroup(
                        string.Format(
                        "#{0} ({1}), {2}: {3}, {4}: {5}",
                        tour.Id.ToString("00000000"), tour.Start.ToString(rsTourStartDateTimeFormatString),
                        rsPath, pathName, rsOrder, order));
                    group.Tag = tour;
                    groups.Add(group);

                    foreach (GTEvent item in _database.GetEvents(tour))
                    {
                        // Items are created empty. Their text and appearance are filled in later
                        // by UpdateEventItem, once they are inside listViewLog.
                        ListViewItem newItem = new ListViewItem();
                        newItem.Tag = item;
                        newItem.Group = group;
                        items.Add(newItem);
                    }
                }

                // Old groups and items are cleared together. Adding the new groups before the
                // items ensures each item's Group already belongs to the list view.
                listViewLog.BeginUpdate();
                listViewLog.Groups.Clear();
                listViewLog.Items.Clear();

                listViewLog.Groups.AddRange(groups.ToArray());
                listViewLog.Items.AddRange(items.ToArray());

                //update event textualy
                foreach (ListViewItem item in listViewLog.Items)
                {
                    // Finds each item's tour by comparing the event's Id_Tour with every tour id,
                    // so the cost grows as items × tours. Every Tag here is the GTEvent set above,
                    // so the cast does not yield null. The matching tour's Start is passed to
                    // UpdateEventItem.
                    foreach (GTTour tour in tours)
                    {
                        if ((item.Tag as GTEvent).Id_Tour == tour.Id)
                        {
                            TourMonitorControl.UpdateEventItem(item, listViewLog, _database, false, tour.Start);
                            break;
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
                listViewLog.EndUpdate();
            }
        }

        /// <summary>
        /// Reads the configuration section named after this control's Name. A missing or unparsable
        /// date keeps the current picker value, and the two save fields fall back to their current
        /// values. ParentForm is null until the control is hosted on a form.
        /// </summary>
        public void ReadVisualSetting()
        {
            NameValueCollection types = ConfigurationXml.GetSection(this, this.Name);

            try
            {
                DateTime test = DateTime.Now;
                // The null check avoids parsing a missing key. TryParse uses the current culture,
                // matching how WriteVisualSetting formats the value.
                if (types["DateTimeFrom"] != null && DateTime.TryParse(types["DateTimeFrom"], out test)) { dateTimePickerLogFrom.Value = test; }
                if (types["DateTimeTo"] != null && DateTime.TryParse(types["DateTimeTo"], out test)) { dateTimePickerLogTo.Value = test; }

                _lastResultDir = (string)ConfigurationXml.GetValue(types, "LastResultDir", _lastResultDir);
                _lastResultExtension = (string)ConfigurationXml.GetValue(types, "LastResultExtension", _lastResultExtension);

                ConfigurationXml.LoadConfiguration(this.ParentForm, this.listViewLog);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves only the date part of both pickers, formatted with the current culture. If the
        /// culture changes between a write and a read, the stored text may no longer parse, and the
        /// pickers then keep their defaults.
        /// </summary>
        public void WriteVisualSetting()
        {
            NameValueCollection types = new NameValueCollection();

            try
            {
                types.Add("DateTimeFrom", dateTimePickerLogFrom.Value.Date.ToString());
                types.Add("DateTimeTo", dateTimePickerLogTo.Value.Date.ToString());

                ConfigurationXml.SetValue(types, "LastResultDir", _lastResultDir);
                ConfigurationXml.SetValue(types, "LastResultExtension", _lastResultExtension);

                // AppendConfiguration returns the collection to store, so its result replaces
                // types before the section is written.
                types = ConfigurationXml.AppendConfiguration(types, this.listViewLog);

                ConfigurationXml.SetSection(this, this.Name, types);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion IGTControl Members

        #region events
        private void buttonLogRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Rebuilds the list view as an XHTML table and hands it to IDBrowser.PrintSilent. Each
        /// group header row spans every column plus a leading blank white cell. Each event row
        /// copies the item's back colour as hex; for example, R=255, G=0, B=128 gives "#FF0080".
        /// Cell text is the sub-item text as shown.
        /// </summary>
        private void buttonPrintLog_Click(object sender, EventArgs e)
        {
            var res = new StringBuilder();

            res.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
            res.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"cs\">");
            res.AppendLine("<head>");
            res.AppendLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
            res.AppendLine("<title>APS Administrator.GT</title>");
            res.AppendLine("<style type=\"text/css\">");
            res.AppendLine("body {font-family: sans-serif; font-size: 12px;}");
            res.AppendLine("strong {font-size: 14px; font-weight: strong;}");
            res.AppendLine("table {border-collapse: collapse;}");
            res.AppendLine("td {padding: 1px 2px 1px 2px;}");
            res.AppendLine("</style>");
            res.AppendLine("</head>");
            res.AppendLine("<body>");
            res.AppendLine("<table>");

            foreach (ListViewGroup group in listViewLog.Groups)
            {
                // With the six designer columns, colspan is 7: one per column plus the blank first
                // cell.
                res.AppendLine(String.Format("<tr><td colspan=\"{1}\"><strong>{0}</strong></td></tr>",
                    group.Header, listViewLog.Columns.Count + 1));
                foreach (ListViewItem item in group.Items)
                {
                    res.AppendLine(String.Format("<tr style=\"background-color: #{0}{1}{2}\">",
                        item.BackColor.R.ToString("X2"), item.BackColor.G.ToString("X2"), item.BackColor.B.ToString("X2")));
                    res.AppendLine("<td style=\"background-color: #FFFFFF;\">&nbsp;</td>");
                    foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                    {
                        res.AppendLine(String.Format("<td>{0}</td>",
                            subItem.Text));
                    }
                    res.AppendLine("</tr>");
                }
            }

            res.AppendLine("</table>");
            res.AppendLine("</body>");
            res.AppendLine("</html>");

            IDBrowser.PrintSilent(res.ToString());
        }

        /// <summary>
        /// Joins items with the delimiter, wrapping an item in quotes and doubling its inner quotes
        /// only when the item contains the delimiter. Example with ',': ["a", "b,c\"d", "x"] gives
        /// a,"b,c""d",x, while an item like x"y with no comma is written unchanged.
        /// </summary>
        private static string ToCSVRow(char delimiter, bool quoteStrings, string[] items)
        {
            string res = string.Empty;
            string quote = quoteStrings ? "\"" : string.Empty;
            foreach (string i in items)
            {
                res += String.Concat(
                            i.IndexOf(delimiter) > -1 ?
                            quote + i.Replace(quote, quote + quote) + quote :
                            i,
                        delimiter);
            }
            // Each item was followed by a delimiter, so the final one is removed. An empty items
            // array yields an empty string.
            return string.Equals(string.Empty, res) ? res : res.Remove(res.Length - 1);
        }

        /// <summary>
        /// Saves the list view as CSV or XHTML, chosen only by the extension of the file the user
        /// picks. Any extension other than ".html" produces CSV, so "log.txt" gets CSV content. The
        /// remembered extension then becomes ".txt", which the next save resets to ".csv".
        /// </summary>
        private void buttonSaveLog_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();

            if (string.Compare(_lastResultExtension, ".html", true) != 0 &&
                string.Compare(_lastResultExtension, ".csv", true) != 0)
            { _lastResultExtension = ".csv"; }
            sfd.Filter = DiaText.CSVFilesFilter + "|*.csv|" + DiaText.HTMLFilesFilter + "|*.html";
            sfd.DefaultExt = _lastResultExtension.ToLower();
            if (string.Compare(_lastResultExtension, ".html", true) == 0)
            {
                // FilterIndex is 1-based, and the HTML filter is listed second.
                sfd.FilterIndex = 2;
            }

            if (_lastResultDir == String.Empty)
            {
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                sfd.InitialDirectory = _lastResultDir;
            }
            // Suggests the name "guardTours" plus the remembered extension in the starting folder.
            sfd.FileName = sfd.InitialDirectory + Path.DirectorySeparatorChar + "guardTours" + _lastResultExtension;
            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The folder and extension are remembered as soon as the dialog is confirmed, even
                // if writing the file fails afterwards.
                _lastResultDir = Path.GetDirectoryName(sfd.FileName);
                _lastResultExtension = Path.GetExtension(sfd.FileName);
                bool isHtml = String.Compare(_lastResultExtension, ".html", true) == 0;

                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // Overwrites any existing file (append is false) and writes UTF-8 with a byte
                    // order mark.
                    StreamWriter stream = new StreamWriter(sfd.FileName, false, Encoding.UTF8);

                    if (isHtml)
                    {
                        stream.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
                        stream.WriteLine("<html xmlns=\"http://www.w3.org/1999/xhtml\" xml:lang=\"cs\">");
                        stream.WriteLine("<head>");
                        stream.WriteLine("<meta http-equiv=\"content-type\" content=\"text/html; charset=utf-8\" />");
                        stream.WriteLine("<title>APS Administrator.GT</title>");
                        stream.WriteLine("<style type=\"text/css\">");
                        stream.WriteLine("body {font-family: sans-serif; font-size: 12px;}");
                        stream.WriteLine("strong {font-size: 14px; font-weight: strong;}");
                        stream.WriteLine("table {border-collapse: collapse;}");
                        stream.WriteLine("td {padding: 1px 2px 1px 2px;}");
                        stream.WriteLine("</style>");
                        stream.WriteLine("</head>");
                        stream.WriteLine("<body>");
                        stream.WriteLine("<table>");
                    }

                    foreach (ListViewGroup group in listViewLog.Groups)
                    {
                        if (isHtml)
                        {
                            stream.WriteLine(String.Format("<tr><td colspan=\"{1}\"><strong>{0}</strong></td></tr>",
                                group.Header, listViewLog.Columns.Count + 1));
                        }
                        else
                        {
                            // The group header is written as a one-field CSV row. The header
                            // format always contains ", ", so this field is always quoted.
                            stream.WriteLine(ToCSVRow(',', true, new string[] { group.Header }));
                        }
                        foreach (ListViewItem item in group.Items)
                        {
                            List<string> row = new List<string>();
                            if (isHtml)
                            {
                                stream.WriteLine(String.Format("<tr style=\"background-color: #{0}{1}{2}\">",
                                    item.BackColor.R.ToString("X2"), item.BackColor.G.ToString("X2"), item.BackColor.B.ToString("X2")));
                                stream.WriteLine("<td style=\"background-color: #FFFFFF;\">&nbsp;</td>");
                            }

                            // For HTML, each sub-item becomes its own cell immediately. For CSV,
                            // the texts are collected and written as one row after the loop.
                            foreach (ListViewItem.ListViewSubItem subItem in item.SubItems)
                            {
                                if (isHtml)
                                {
                                    stream.WriteLine(String.Format("<td>{0}</td>",
                                        subItem.Text));
                                }
                                else
                                {
                                    row.Add(subItem.Text);
                                }
                            }

                            if (isHtml)
                            {
                                stream.WriteLine("</tr>");
                            }
                            else
                            {
                                stream.WriteLine(ToCSVRow(',', true, row.ToArray()));
                            }
                        }
                    }

                    if (isHtml)
                    {
                        stream.WriteLine("</table>");
                        stream.WriteLine("</body>");
                        stream.WriteLine("</html>");
                    }

                    stream.Close();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }
        #endregion events

        /// <summary>
        /// Disposing components also releases the image list and the tooltip, which were created
        /// with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogControl));
            this.panel1 = new Panel();
            this.labelLogDateTo = new Label();
            this.dateTimePickerLogTo = new DateTimePicker();
            this.labelLogDateFrom = new Label();
            this.dateTimePickerLogFrom = new DateTimePicker();
            this.listViewLog = new ListView();
            this.columnHeaderActionType = new ColumnHeader();
            this.columnHeaderActionTime = new ColumnHeader();
            this.columnHeaderActionMaxTime = new ColumnHeader();
            this.columnHeaderGuard = new ColumnHeader();
            this.columnHeaderTimeConfirm = new ColumnHeader();
            this.columnHeaderActionNote = new ColumnHeader();
            this.imageList2 = new ImageList(this.components);
            this.labelGuard = new Label();
            this.comboBoxSelectedGuard = new ComboBox();
            this.buttonSaveLog = new Button();
            this.buttonPrintLog = new Button();
            this.buttonLogRefresh = new Button();
            this.toolTipButtons = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(215, 228, 242);
            this.panel1.Controls.Add(this.buttonSaveLog);
            this.panel1.Controls.Add(this.comboBoxSelectedGuard);
            this.panel1.Controls.Add(this.labelGuard);
            this.panel1.Controls.Add(this.buttonPrintLog);
            this.panel1.Controls.Add(this.buttonLogRefresh);
            this.panel1.Controls.Add(this.labelLogDateTo);
            this.panel1.Controls.Add(this.dateTimePickerLogTo);
            this.panel1.Controls.Add(this.labelLogDateFrom);
            this.panel1.Controls.Add(this.dateTimePickerLogFrom);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(590, 51);
            this.panel1.TabIndex = 0;
            // 
            // labelLogDateTo
            // 
            this.labelLogDateTo.AutoSize = true;
            this.labelLogDateTo.Location = new Point(3, 31);
            this.labelLogDateTo.Name = "labelLogDateTo";
            this.labelLogDateTo.Size = new Size(48, 13);
            this.labelLogDateTo.TabIndex = 3;
            this.labelLogDateTo.Text = "Do data:";
            // 
            // dateTimePickerLogTo
            // 
            this.dateTimePickerLogTo.Location = new Point(68, 27);
            this.dateTimePickerLogTo.Name = "dateTimePickerLogTo";
            this.dateTimePickerLogTo.Size = new Size(145, 20);
            this.dateTimePickerLogTo.TabIndex = 2;
            // 
            // labelLogDateFrom
            // 
            this.labelLogDateFrom.AutoSize = true;
            this.labelLogDateFrom.Location = new Point(3, 8);
            this.labelLogDateFrom.Name = "labelLogDateFrom";
            this.labelLogDateFrom.Size = new Size(48, 13);
            this.labelLogDateFrom.TabIndex = 1;
            this.labelLogDateFrom.Text = "Od data:";
            // 
            // dateTimePickerLogFrom
            // 
            this.dateTimePickerLogFrom.Location = new Point(68, 4);
            this.dateTimePickerLogFrom.Name = "dateTimePickerLogFrom";
            this.dateTimePickerLogFrom.Size = new Size(145, 20);
            this.dateTimePickerLogFrom.TabIndex = 0;
            // 
            // listViewLog
            // 
            this.listViewLog.Columns.AddRange(new ColumnHeader[] {
                this.columnHeaderActionType,
                this.columnHeaderActionTime,
                this.columnHeaderActionMaxTime,
                this.columnHeaderGuard,
                this.columnHeaderTimeConfirm,
                this.columnHeaderActionNote});
            this.listViewLog.Dock = DockStyle.Fill;
            this.listViewLog.FullRowSelect = true;
            this.listViewLog.Location = new Point(0, 51);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new Size(590, 497);
            this.listViewLog.SmallImageList = this.imageList2;
            this.listViewLog.TabIndex = 1;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = View.Details;
            // 
            // columnHeaderActionType
            // 
            this.columnHeaderActionType.Text = "Akce";
            this.columnHeaderActionType.Width = 80;
            // 
            // columnHeaderActionTime
            // 
            this.columnHeaderActionTime.Text = "Čas";
            this.columnHeaderActionTime.Width = 69;
            // 
            // columnHeaderActionMaxTime
            // 
            this.columnHeaderActionMaxTime.Text = "Max";
            // 
            // columnHeaderGuard
            // 
            this.columnHeaderGuard.Text = "Strážný";
            // 
            // columnHeaderTimeConfirm
            // 
            this.columnHeaderTimeConfirm.Text = "Potvrzení";
            // 
            // columnHeaderActionNote
            // 
            this.columnHeaderActionNote.Text = "Poznámka";
            this.columnHeaderActionNote.Width = 202;
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "GT_clock_16.png");
            this.imageList2.Images.SetKeyName(1, "GT_Accept_16.png");
            this.imageList2.Images.SetKeyName(2, "GT_Alarm_16.png");
            this.imageList2.Images.SetKeyName(3, "GT_Cancel_16.png");
            this.imageList2.Images.SetKeyName(4, "GT_Hand_16_Red.png");
            this.imageList2.Images.SetKeyName(5, "GT_Hand_16.png");
            // 
            // labelGuard
            // 
            this.labelGuard.AutoSize = true;
            this.labelGuard.Location = new Point(219, 8);
            this.labelGuard.Name = "labelGuard";
            this.labelGuard.Size = new Size(45, 13);
            this.labelGuard.TabIndex = 6;
            this.labelGuard.Text = "Strážný:";
            // 
            // comboBoxSelectedGuard
            // 
            this.comboBoxSelectedGuard.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSelectedGuard.FormattingEnabled = true;
            this.comboBoxSelectedGuard.Location = new Point(219, 26);
            this.comboBoxSelectedGuard.Name = "comboBoxSelectedGuard";
            this.comboBoxSelectedGuard.Size = new Size(145, 21);
            this.comboBoxSelectedGuard.TabIndex = 7;
            // 
            // buttonSaveLog
            // 
            this.buttonSaveLog.Image = Resources.Save_32;
            this.buttonSaveLog.Location = new Point(474, 4);
            this.buttonSaveLog.Name = "buttonSaveLog";
            this.buttonSaveLog.Size = new Size(46, 44);
            this.buttonSaveLog.TabIndex = 6;
            this.buttonSaveLog.UseVisualStyleBackColor = true;
            this.buttonSaveLog.Click += new EventHandler(this.buttonSaveLog_Click);
            // 
            // buttonPrintLog
            // 
            this.buttonPrintLog.Image = Resources.GT_printer_32;
            this.buttonPrintLog.Location = new Point(422, 4);
            this.buttonPrintLog.Name = "buttonPrintLog";
            this.buttonPrintLog.Size = new Size(46, 44);
            this.buttonPrintLog.TabIndex = 5;
            this.buttonPrintLog.UseVisualStyleBackColor = true;
            this.buttonPrintLog.Click += new EventHandler(this.buttonPrintLog_Click);
            // 
            // buttonLogRefresh
            // 
            this.buttonLogRefresh.Image = Resources.GT_Refresh_32;
            this.buttonLogRefresh.Location = new Point(370, 4);
            this.buttonLogRefresh.Name = "buttonLogRefresh";
            this.buttonLogRefresh.Size = new Size(46, 44);
            this.buttonLogRefresh.TabIndex = 4;
            this.buttonLogRefresh.UseVisualStyleBackColor = true;
            this.buttonLogRefresh.Click += new EventHandler(this.buttonLogRefresh_Click);
            // 
            // LogControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewLog);
            this.Controls.Add(this.panel1);
            this.Name = "LogControl";
            this.Size = new Size(590, 548);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
