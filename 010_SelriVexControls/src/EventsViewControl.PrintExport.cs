/*
 * Exports, prints and filters the event grid. SaveResult and PrintResult ask for an output range
 * first. Rows already in the grid are written straight to a CSV or HTML file, or to an HTML page
 * that a hidden WebBrowser prints; when the dialog answers done by itself, SaveResult instead
 * queries the database on a background SaveEventsThread behind a modal progress dialog. The
 * context menu builds ready-made EventsViewCondition objects from the single selected row and
 * keeps them in menu item Tags; quickFilterToolStripMenuItem_Click later turns a chosen one into a
 * condition control and refreshes. Printing changes the default printer and the IE header and
 * footer, and restores them from fields once the document has printed.
 */
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;
using SelriVex.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Management;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;
using SelriVex.DeviceStatus;

namespace SelriVex.Controls
{
  public partial class EventsViewControl : UserControl, RALLARIO.Winform.Translations.ITranslatable, IControl
  {
    // Results
    public void SaveResult()
    {
      // The returned range picks the path through the switch below: all and selected gather rows
      // from the grid, done goes straight to the file dialog, and any other answer cancels.
      SelectOutputRangeDialog.Results s = SelectOutputRangeDialog.ShowDialog(_lastOutputRange);

      Cursor.Current = Cursors.WaitCursor;

      // Filled only by the all and selected cases. On the done path it stays empty and is not
      // used, because that path exports through ExportDataAsync.
      List<ArchiveEvent> values = new List<ArchiveEvent>();
      switch (s)
      {
        case SelectOutputRangeDialog.Results.all:
          {
            // Rows are taken in their current display order. Each DataBoundItem is cast directly
            // to ArchiveEvent, so every row must be bound to one.
            for (int i = 0; i < dataGridViewSystemEvents.Rows.Count; i++)
            {
              values.Add((ArchiveEvent)dataGridViewSystemEvents.Rows[i].DataBoundItem);
            }
            // C# allows no fall-through between cases, so goto case sends both row-gathering cases
            // into the shared file-dialog code.
            goto case SelectOutputRangeDialog.Results.done;
          }

        case SelectOutputRangeDialog.Results.selected:
          {
            for (int i = 0; i < dataGridViewSystemEvents.Rows.Count; i++)
            {
              if (dataGridViewSystemEvents.Rows[i].Selected) values.Add((ArchiveEvent)dataGridViewSystemEvents.Rows[i].DataBoundItem);
            }
            goto case SelectOutputRangeDialog.Results.done;
          }

        // Cancel or any other answer restores the cursor that was set above and leaves without
        // writing anything.
        default: 
          Cursor.Current = Cursors.Default;
          return;

        case SelectOutputRangeDialog.Results.done:
          {
            // Stores all, selected or done so the range dialog starts on the same choice next
            // time.
            _lastOutputRange = s;

            Cursor.Current = Cursors.Default;

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // Only .csv and .html are offered, so any other remembered extension falls back to
            // .csv. The check ignores case, so ".HTML" is kept.
            if(String.Compare(_lastResultExtension, ".html", true) != 0 && String.Compare(_lastResultExtension, ".csv", true) != 0) _lastResultExtension = ".csv";

            // Filter entries are 1-based, so CSV is index 1 and HTML is index 2. The next lines
            // select index 2 when the last export was HTML.
            saveFileDialog.Filter = DiaText.CSVFilesFilter + "|*.csv|" + DiaText.HTMLFilesFilter + "|*.html";
            saveFileDialog.DefaultExt = _lastResultExtension.ToLower();
            if (String.Compare(_lastResultExtension, ".html", true) == 0) saveFileDialog.FilterIndex = 2;
            // The first time, with no remembered folder, the dialog opens in the user's documents
            // folder.
            if(_lastResultDir == String.Empty) saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            else saveFileDialog.InitialDirectory = _lastResultDir;
            // Proposes "events" plus the remembered extension inside the starting folder, for
            // example ...\events.csv.
            saveFileDialog.FileName = saveFileDialog.InitialDirectory + Path.DirectorySeparatorChar + "events" + _lastResultExtension;
            

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
              // Folder and extension are remembered only after OK, so a cancelled dialog leaves
              // the previous choices for next time.
              _lastResultDir = Path.GetDirectoryName(saveFileDialog.FileName);
              _lastResultExtension = Path.GetExtension(saveFileDialog.FileName);
              // The format comes from the extension actually typed or chosen, compared without
              // regard to case, and not from the filter index. Any extension other than .html
              // gives CSV.
              bool toHTML = (String.Compare(_lastResultExtension, ".html", true) == 0);

              // _lastOutputRange is done only when the dialog returned done directly. That means
              // the whole filtered result is exported from the database, not just what the grid
              // shows.
              if (_lastOutputRange == SelectOutputRangeDialog.Results.done)
              {
                ExportDataAsync(saveFileDialog.FileName, toHTML, dataGridViewSystemEvents.Columns);
              }
              else
              {
                try
                {
                  Cursor.Current = Cursors.WaitCursor;

                  // The second argument false overwrites any existing file. The output is UTF-8,
                  // matching the encoding declared in the HTML prologue.
                  StreamWriter streamWriter = new StreamWriter(saveFileDialog.FileName, false, System.Text.Encoding.UTF8);
                  if (toHTML)
                  {
                    streamWriter.WriteLine("<?xml version='1.0' encoding='utf-8'?>");
                    streamWriter.WriteLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                    // The lang and xml:lang attributes use the active UI language code in lower
                    // case, so a code of "DE" becomes lang='de'.
                    streamWriter.WriteLine(String.Format("<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{0}' lang='{0}'>", TranslationManager.Manager.ActiveLanguage.Code.ToLower()));
                    streamWriter.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge\" />");
                    streamWriter.WriteLine("<head>");
                    streamWriter.WriteLine("<title>APS Administrator.EventsView</title>");
                    // Uses the same stylesheet text as the background exporter, so both export
                    // paths produce HTML with matching styles.
                    streamWriter.WriteLine(String.Format("<style type=\"text/css\">{0}</style>", SaveEventsThread._css));
                    streamWriter.WriteLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge\" />");
                    streamWriter.WriteLine("</head>");
                    streamWriter.WriteLine("<body>");
                    streamWriter.WriteLine("<table>");
                    streamWriter.WriteLine("<THEAD>");
                    // Header cells come from the grid's column collection, and each row below is
                    // rendered with the same collection, so headers and cells stay aligned.
                    streamWriter.WriteLine(ArchiveEvent.ToHtmlTableHeaderRow(dataGridViewSystemEvents.Columns));
                    streamWriter.WriteLine("</THEAD>");
                    streamWriter.WriteLine("<TBODY>");
                  }
                  else
                  {
                    // A CSV file starts with one header line that uses the same delimiter and
                    // quoting settings as the data lines.
                    streamWriter.WriteLine((ArchiveEvent.HeaderToCSVString(_delimiter, _quoteStrings, dataGridViewSystemEvents.Columns)));
                  }

                  foreach (ArchiveEvent item in values)
                  {
                    // FillEvent runs on each event before it is serialised, so every row is
                    // completed before it is formatted. This is the same hook the background
                    // export reaches through OnFillEvent.
                    FillEvent(item);
                    if (toHTML)
                      streamWriter.WriteLine((item.ToHtmlTableRow(dataGridViewSystemEvents.Columns)));
                    else
                      streamWriter.WriteLine(item.ToCSVString(_delimiter, _quoteStrings, dataGridViewSystemEvents.Columns));

                  }
                  if (toHTML)
                  {
                    streamWriter.WriteLine("</TBODY>");
                    streamWriter.WriteLine("</table>");
                    streamWriter.WriteLine("</body>");
                    streamWriter.WriteLine("</html>");
                  }
                  // Close flushes the buffered text. Until it runs, the file may be incomplete on
                  // disk.
                  streamWriter.Close();
                }
                catch (Exception ex)
                {
                  // Any I/O or formatting failure is reported in a message box rather than thrown
                  // to the caller.
                  MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                  Cursor.Current = Cursors.Default;
                }
              }
            }
            return;
          }
      }
    }
    /// <summary>
    /// Follows the same range selection as SaveResult, but always renders HTML in memory and prints
    /// it through a WebBrowser control instead of writing a file.
    /// </summary>
    public void PrintResult()
    {
      // The extra false argument is passed to the range dialog, unlike the call in SaveResult.
      SelectOutputRangeDialog.Results s = SelectOutputRangeDialog.ShowDialog(_lastOutputRange, false);

      Cursor.Current = Cursors.WaitCursor;

      List<ArchiveEvent> values = new List<ArchiveEvent>();
      switch (s)
      {
        case SelectOutputRangeDialog.Results.all:
          {
            for (int i = 0; i < dataGridViewSystemEvents.Rows.Count; i++)
            {
              values.Add((ArchiveEvent)dataGridViewSystemEvents.Rows[i].DataBoundItem);
            }
            goto case SelectOutputRangeDialog.Results.done;
          }

        case SelectOutputRangeDialog.Results.selected:
          {
            for (int i = 0; i < dataGridViewSystemEvents.Rows.Count; i++)
            {
              if (dataGridViewSystemEvents.Rows[i].Selected) values.Add((ArchiveEvent)dataGridViewSystemEvents.Rows[i].DataBoundItem);
            }
            goto case SelectOutputRangeDialog.Results.done;
          }

        default:
          Cursor.Current = Cursors.Default;
          return;

        case SelectOutputRangeDialog.Results.done:
          {
            _lastOutputRange = s;

            Cursor.Current = Cursors.Default;

            // The current default printer and IE header and footer are saved in fields before
            // anything changes. Both browser_DocumentCompleted and the catch block restore from
            // these fields.
            _defaultPrinter = GetDefaultPrinterName();

            string[] header_footer = GetIEHeaderAndFooter();
            _ieHeader = header_footer[0];
            _ieFooter = header_footer[1];

            PrintDialog printDialog = new PrintDialog();
            printDialog.AllowCurrentPage = false;
            printDialog.AllowPrintToFile = false;
            printDialog.AllowSelection = false;
            printDialog.AllowSomePages = false;
            // UseEXDialog shows the newer Windows print dialog. The page-range and print-to-file
            // options are turned off because the whole page is always printed.
            printDialog.UseEXDialog = true;
            if (printDialog.ShowDialog() == DialogResult.OK)
            {
              PrinterSettings ps = printDialog.PrinterSettings;

              Cursor.Current = Cursors.WaitCursor;

              // WebBrowser.Print sends output to the system default printer without asking, so the
              // printer chosen in the dialog is made the default for the length of the print job.
              SetDefaultPrinter(ps.PrinterName);
              // In IE page setup codes, &w is the window title and "&p / &P" gives "page / total
              // pages", for example "2 / 5".
              SetIEHeaderAndFooter("&w", "&p / &P");


              try
              {
                // Builds the same XHTML layout as the HTML file export, but in memory, because the
                // browser is loaded from a string.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("<?xml version='1.0' encoding='utf-8'?>");
                stringBuilder.AppendLine("<!DOCTYPE html PUBLIC '-//W3C//DTD XHTML 1.0 Transitional//EN' 'http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd'>");
                stringBuilder.AppendLine(String.Format("<html xmlns='http://www.w3.org/1999/xhtml' xml:lang='{0}' lang='{0}'>",TranslationManager.Manager.ActiveLanguage.Code.ToLower()));
                stringBuilder.AppendLine("<head>");
                stringBuilder.AppendLine("<title>APS Administrator.EventsView</title>");
                stringBuilder.AppendLine(String.Format("<style type=\"text/css\">{0}</style>", SaveEventsThread._css));
                stringBuilder.AppendLine("<meta http-equiv=\"X-UA-Compatible\" content=\"IE=Edge\" />");
                stringBuilder.AppendLine("</head>");
                stringBuilder.AppendLine("<body>");
                stringBuilder.AppendLine("<table>");
                stringBuilder.AppendLine("<THEAD>");
                stringBuilder.AppendLine(ArchiveEvent.ToHtmlTableHeaderRow(dataGridViewSystemEvents.Columns));
                stringBuilder.AppendLine("</THEAD>");
                stringBuilder.AppendLine("<TBODY>");

                foreach (ArchiveEvent item in values)
                {
                  stringBuilder.AppendLine((item.ToHtmlTableRow(dataGridViewSystemEvents.Columns)));
                }
                stringBuilder.AppendLine("</TBODY>");
                stringBuilder.AppendLine("</table>");
                stringBuilder.AppendLine("</body>");
                stringBuilder.AppendLine("</html>");

                // The browser is never shown. Setting DocumentText loads the page asynchronously,
                // so printing happens later in the DocumentCompleted handler, not here.
                WebBrowser browser = new WebBrowser();
                browser.DocumentCompleted += browser_DocumentCompleted;
                browser.DocumentText = stringBuilder.ToString();

                // At this point the page has not been printed yet. The printer and header settings
                // stay changed until DocumentCompleted fires.
                Cursor.Current = Cursors.Default;
              }
              catch (Exception ex)
              {
                // On failure the printer and IE settings are restored immediately, because no
                // DocumentCompleted handler will run to do it.
                Cursor.Current = Cursors.Default;
                SetDefaultPrinter(_defaultPrinter);
                SetIEHeaderAndFooter(_ieHeader, _ieFooter);

                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
              }
            }
            return;
          }
      }
    }
    /// <summary>
    /// Runs once the browser has loaded the generated page. It prints, disposes the browser, and
    /// puts back the default printer and IE header and footer saved before printing.
    /// </summary>
    private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      ((WebBrowser)sender).Print();
      ((WebBrowser)sender).Dispose();
      // The restore depends on _defaultPrinter, _ieHeader and _ieFooter still holding the values
      // saved by PrintResult. A second print started before this handler runs would overwrite
      // those fields.
      SetDefaultPrinter(_defaultPrinter);
      SetIEHeaderAndFooter(_ieHeader, _ieFooter);
    }

    // Export to file
    private void ExportDataAsync(string fileName, bool exportToHtml, DataGridViewColumnCollection columns)
    {
      // A progress dialog left from an earlier export is closed first, so only one is tracked in
      // the field.
      if (_progressDialog != null)
      {
        _progressDialog.Close();
        _progressDialog = null;
      }

      List<WhereClause> conditions = new List<WhereClause>();
      int count = 0;
      // Only enabled conditions count. count numbers them 0, 1, 2 in the order added, so a
      // disabled control in the middle leaves no gap in the indices passed to GetWhereClause.
      foreach (EventsViewConditionControl conditionControl in panelConditionsContainer.Controls)
      {
        if (conditionControl != null && conditionControl.Condition.Enabled)
        {
          conditions.Add(conditionControl.Condition.GetWhereClause(_database.LoggedInUser, count));
          count++;
        }
      }

      _progressDialog = new ProgressDialog();
      _progressDialog.Text = rsWaitWhileSavingFile;
      _progressDialog.Message = String.Format(rsSavingEventsProgress, 0);
      _progressDialog.BreakQuestion = rsReallyBreakSavingEvents;

      // The background thread gets its own IDDatabase built from the same connection string and
      // logged-in user, rather than the control's _database instance.
      IDDatabase database = new IDDatabase(_database.ConnectionString, false);
      database.LoggedInUser = _database.LoggedInUser;

      // These wide bounds are the default for any filter setting not listed below, so the time
      // range then places no real limit.
      DateTime dtFrom = new DateTime(2000, 1, 1);
      DateTime dtTo = new DateTime(3000, 1, 1);
      switch (TimePeriodFilterSetting)
      {
        // Covers today from midnight up to midnight tomorrow. For example, at 15:00 the range runs
        // from 00:00 today to 00:00 tomorrow.
        case IDDatabase.TimePeriodFilterSettings.LastDay:
          dtTo = DateTime.Now.Date.AddDays(1);
          dtFrom = dtTo.AddDays(-1);
          break;

        // Covers yesterday only: from midnight yesterday up to midnight today.
        case IDDatabase.TimePeriodFilterSettings.Yesterday:
          dtTo = DateTime.Now.Date;
          dtFrom = dtTo.AddDays(-1);
          break;

        // Seven whole days ending with today: from midnight six days ago up to midnight tomorrow.
        case IDDatabase.TimePeriodFilterSettings.LastWeek:
          dtTo = DateTime.Now.Date.AddDays(1);
          dtFrom = dtTo.AddDays(-7);
          break;

        // One calendar month back from midnight tomorrow. AddMonths clamps the day number, so a
        // month may be shorter than 30 days.
        case IDDatabase.TimePeriodFilterSettings.LastMonth:
          dtTo = DateTime.Now.Date.AddDays(1);
          dtFrom = dtTo.AddMonths(-1);
          break;

        // Custom uses the picker values as they are, time of day included.
        case IDDatabase.TimePeriodFilterSettings.Custom:
          dtFrom = dateTimePickerDateFrom.Value;
          dtTo = dateTimePickerDateTo.Value;
          break;
      }

      SaveEventsThread saveEventsThread = new SaveEventsThread(dtFrom, dtTo, _assignedModules, conditions, database, fileName, _delimiter, _quoteStrings, _newEventsFirst, exportToHtml, columns);

      // The handlers are attached before Open so that no early progress, fill or close event from
      // the thread is missed.
      saveEventsThread.OnFillEvent += thread_OnFillEvent;
      saveEventsThread.OnProgress += thread_OnProgress;
      saveEventsThread.OnClose += thread_OnClose;

      saveEventsThread.Open();
      // ShowDialog blocks here until the dialog is closed, either by thread_OnClose when the
      // thread finishes or by the user breaking off.
      _progressDialog.ShowDialog();
      // If the field is still set, the dialog was closed without thread_OnClose, meaning the user
      // broke off. The thread is then closed from this side.
      if (_progressDialog != null)
      {
        _progressDialog.Close();
        _progressDialog = null;
        saveEventsThread.Close();
      }
    }
    /// <summary>
    /// Signals that the background export has finished. Closing the dialog ends the ShowDialog call
    /// in ExportDataAsync, and clearing the field tells that method not to close the thread again.
    /// </summary>
    private void thread_OnClose(object sender, EventArgs e)
    {
      // The thread raises this event off the UI thread, so the call is re-sent through Invoke and
      // runs on the UI thread before anything touches the dialog.
      if (this.InvokeRequired) this.Invoke(new EventHandler(thread_OnClose), new object[] { sender, e });
      else
      {
        if (_progressDialog != null)
        {
          _progressDialog.Close();
          _progressDialog = null;
        }
      }
    }
    /// <summary>
    /// Shows the current progress value in the dialog text. It is marshalled to the UI thread in
    /// the same way as thread_OnClose.
    /// </summary>
    private void thread_OnProgress(object sender, long value)
    {
      if (this.InvokeRequired) this.Invoke(new SaveEventsThread.ProgressEventHandler(thread_OnProgress), new object[] { sender, value });
      else
      {
        // The dialog may already have been closed and cleared by the time a late progress event
        // arrives, so the null check prevents a crash.
        if (_progressDialog != null)
        {
          _progressDialog.Message = String.Format(rsSavingEventsProgress, value);
        }
      }
    }
    /// <summary>
    /// Not sent through Invoke, so FillEvent runs on whichever thread raises the event.
    /// </summary>
    private void thread_OnFillEvent(object sender, ArchiveEvent e)
    {
      FillEvent(e);
    }

    // Context menu events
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
    private void contextMenuStripDataGrifdViewSystemEvents_Opening(object sender, CancelEventArgs e)
    {
      // Disable/enable controls
      toolStripMenuItemFontSizeAdd.Enabled = (dataGridViewSystemEvents.Font.Size < APSDefaults.MaxFontSize);
      // Each font-size item is enabled only while the grid font is inside the shared minimum and
      // maximum sizes.
      toolStripMenuItemFontSizeSubtract.Enabled = (dataGridViewSystemEvents.Font.Size > APSDefaults.MinFontSize);

      // The follow items are built only for exactly one selected row, because each one describes
      // the values of that single event.
      if (dataGridViewSystemEvents.SelectedRows.Count == 1)
      {
        ArchiveEvent par = dataGridViewSystemEvents.SelectedRows[0].DataBoundItem as ArchiveEvent;
        IDController controller = null;
        // Looks up the controller by the event's controller address. If it is not found, the
        // system, module and event items are all disabled below.
        if (_assignedControllers.ContainsKey(par.ControllerAddress)) controller = _assignedControllers[par.ControllerAddress];

        if (controller == null)
        {
          systemToolStripMenuItem.Enabled = false;
          systemToolStripMenuItem.Tag = null;
          systemToolStripMenuItem.Text = rsFollowSystem_Disabled;
        }
        else
        {
          // The condition is built now and kept in Tag, so quickFilterToolStripMenuItem_Click can
          // use it as it is. Changed = false marks it as not edited by the user.
          EventsViewCondition condition = new EventsViewCondition(String.Format(rsQuickConditionSystem, controller.ComboBoxString));
          condition.ConditionType = EventsViewCondition.ConditionTypes.Include;
          condition.IdSystem = controller.HWAddress;
          condition.SystemString = controller.ComboBoxString;
          condition.Changed = false;
          systemToolStripMenuItem.Enabled = true;
          systemToolStripMenuItem.Tag = condition;
          systemToolStripMenuItem.Text = String.Format(rsFollowSystem_Enabled, controller.ComboBoxString);
        }

        IDModuleDefinition module = null;
        // Modules are keyed by controller address times 256 plus module address. For example,
        // controller 3 and module 5 give key 773.
        if (_assignedModules.ContainsKey(par.ControllerAddress * 256 + par.ModuleAddress)) module = _assignedModules[par.ControllerAddress * 256 + par.ModuleAddress];

        if (module != null && controller != null)
        {
          EventsViewCondition condition = new EventsViewCondition(String.Format(rsQuickConditionModule, controller.ComboBoxString, module.ComboBoxString));
          condition.ConditionType = EventsViewCondition.ConditionTypes.Include;
          condition.IdSystem = controller.HWAddress;
          condition.IdModule = module.HWAddress;
          condition.SystemString = controller.ComboBoxString;
          condition.ModuleString = module.ComboBoxString;
          condition.Changed = false;
          moduleToolStripMenuItem.Enabled = true;
          moduleToolStripMenuItem.Tag = condition;
          moduleToolStripMenuItem.Text = String.Format(rsFollowModule_Enabled, controller.ComboBoxString, module.ComboBoxString);
        }
        else
        {
          moduleToolStripMenuItem.Enabled = false;
          moduleToolStripMenuItem.Tag = null;
          moduleToolStripMenuItem.Text = rsFollowModule_Disabled;
        }

        // Events add EventID times 65536 to a module-style key that uses the controller's
        // HWAddress. For example, HWAddress 3, module 5 and event 2 give 768 + 5 + 131072 =
        // 131845.
        if (module != null && controller != null && _assignedEvents.ContainsKey(controller.HWAddress * 256 + par.ModuleAddress + par.EventID * 65536))
        {
          EventsViewCondition condition = new EventsViewCondition(String.Format(rsQuickConditionEvent, controller.ComboBoxString, module.ComboBoxString, _assignedEvents[controller.HWAddress * 256 + par.ModuleAddress + par.EventID * 65536].ComboBoxString));
          condition.ConditionType = EventsViewCondition.ConditionTypes.Include;
          condition.IdSystem = controller.HWAddress;
          condition.IdModule = module.HWAddress;
          condition.IdEvent = par.EventID;
          condition.SystemString = controller.ComboBoxString;
          condition.ModuleString = module.ComboBoxString;
          condition.EventString = _assignedEvents[controller.HWAddress * 256 + par.ModuleAddress + par.EventID * 65536].ComboBoxString;
          condition.Changed = false;
          eventToolStripMenuItem.Enabled = true;
          eventToolStripMenuItem.Tag = condition;
          eventToolStripMenuItem.Text = String.Format(rsFollowEvent_Enabled, controller.ComboBoxString, module.ComboBoxString, _assignedEvents[controller.HWAddress * 256 + par.ModuleAddress + par.EventID * 65536].ComboBoxString);
        }
        else
        {
          eventToolStripMenuItem.Enabled = false;
          eventToolStripMenuItem.Tag = null;
          eventToolStripMenuItem.Text = rsFollowEvent_Disabled;
        }

        // A user item is offered whenever the person ID is found. It does not depend on the
        // controller or module being known.
        if (_assignedPersons.ContainsKey(par.Id_Person))
        {
          EventsViewCondition condition = new EventsViewCondition(String.Format(rsQuickConditionUser, _assignedPersons[par.Id_Person].Item1));
          condition.IdUser = par.Id_Person;
          condition.UserString = _assignedPersons[par.Id_Person].Item1;
          condition.Changed = false;
          userToolStripMenuItem.Enabled = true;
          userToolStripMenuItem.Tag = condition;
          userToolStripMenuItem.Text = String.Format(rsFollowUser_Enabled, _assignedPersons[par.Id_Person].Item1);
        }
        else
        {
          userToolStripMenuItem.Enabled = false;
          userToolStripMenuItem.Tag = null;
          userToolStripMenuItem.Text = rsFollowUser_Disabled;
        }

        // A card filter needs only a card code. The label shows the stored card name with the code
        // in brackets when the card ID is known, for example "Main door (1234)", and otherwise
        // just the code.
        if (!par.CardCode.IsNull())
        {
          string foundCardName = par.CardCode.ToString();
          if (_assignedCards.ContainsKey(par.Id_Card))
          {
            foundCardName = _assignedCards[par.Id_Card] + " (" + par.CardCode.ToString() + ")";
          }
          EventsViewCondition condition = new EventsViewCondition(String.Format(rsQuickConditionCard, foundCardName));
          condition.Id = par.CardCode.ToString();
          condition.IdString = foundCardName;
          condition.Changed = false;
          iDToolStripMenuItem.Enabled = true;
          iDToolStripMenuItem.Tag = condition;
          iDToolStripMenuItem.Text = String.Format(rsFollowCard_Enabled, foundCardName);

          // The code string is kept in Tag. copyIDToClipboardToolStripMenuItem_Click copies it
          // only while Tag holds a string.
          copyIDToClipboardToolStripMenuItem.Tag = par.CardCode.ToString();
          copyIDToClipboardToolStripMenuItem.Text = String.Format(rsCopyID_Enabled, (string)copyIDToClipboardToolStripMenuItem.Tag);
          copyIDToClipboardToolStripMenuItem.Enabled = true;
        }
        else
        {
          iDToolStripMenuItem.Enabled = false;
          // Tag becomes a bool here, which fails the EventsViewCondition check in the quick-filter
          // handler, so the item cannot apply an old condition.
          iDToolStripMenuItem.Tag = false;
          iDToolStripMenuItem.Text = rsFollowCard_Disabled;
          copyIDToClipboardToolStripMenuItem.Text = rsCopyID_Disabled;
          copyIDToClipboardToolStripMenuItem.Enabled = false;
        }
      }
      else
      {
        // With zero or several rows selected, every follow item and the copy item are disabled and
        // given their "disabled" text.
        systemToolStripMenuItem.Text = rsFollowSystem_Disabled;
        systemToolStripMenuItem.Enabled = false;

        moduleToolStripMenuItem.Text = rsFollowModule_Disabled;
        moduleToolStripMenuItem.Enabled = false;

        eventToolStripMenuItem.Text = rsFollowEvent_Disabled;
        eventToolStripMenuItem.Enabled = false;

        userToolStripMenuItem.Text = rsFollowUser_Disabled;
        userToolStripMenuItem.Enabled = false;

        iDToolStripMenuItem.Text = rsFollowCard_Disabled;
        iDToolStripMenuItem.Enabled = false;

        copyIDToClipboardToolStripMenuItem.Enabled = false;
        copyIDToClipboardToolStripMenuItem.Text = rsCopyID_Disabled;
        copyIDToClipboardToolStripMenuItem.Enabled = false;
      }

      // Details and ID collection work on multi-row selections, so these two are set outside the
      // single-row branch.
      detailToolStripMenuItem.Enabled = (dataGridViewSystemEvents.SelectedRows.Count > 0);
      collectIDsToolStripMenuItem.Enabled = SelectionContainsID();
    }
    /// <summary>
    /// Returns true as soon as any selected row is bound to an ArchiveEvent that has a card code.
    /// An empty selection returns false.
    /// </summary>
    private bool SelectionContainsID()
    {
      foreach (DataGridViewRow row in dataGridViewSystemEvents.SelectedRows)
      {
        if (row.DataBoundItem is ArchiveEvent && !((ArchiveEvent)row.DataBoundItem).CardCode.IsNull()) return true;
      }
      return false;
    }

    // Pictogram star (conditions not in sync with search result)
    private bool ConditionChanged()
    {
      // Reads the condition currently in the editor so it can be compared with the one last used
      // for a search.
      EventsViewCondition condition = new EventsViewCondition();
      GetCondition(condition);
      // The panel Tag holds the condition from the last search. The star is shown only when
      // CompareTo returns exactly 1 against it.
      if (panelConditionsContainer.Tag is EventsViewCondition)
      {        
        EventsViewCondition searchCondition = (EventsViewCondition)panelConditionsContainer.Tag;
        return (condition.CompareTo(searchCondition)==1);
      }
      else return !condition.Empty;
    }
    private void comboBoxFlag_SelectedIndexChanged(object sender, EventArgs e)
    {
      // This handler and the two radio-button handlers below show or hide the star each time the
      // flag, include or exclude settings change.
      pictureBoxStar.Visible = ConditionChanged();
    }
    private void radioButtonInclude_CheckedChanged(object sender, EventArgs e)
    {
      pictureBoxStar.Visible = ConditionChanged();
    }
    private void radioButtonExclude_CheckedChanged(object sender, EventArgs e)
    {
      pictureBoxStar.Visible = ConditionChanged();
    }

    // Context menu filter options quick filter
    private void quickFilterToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Shared by the follow items. Only a Tag built by the context-menu Opening handler passes
      // this check, so a disabled item's null or bool Tag does nothing.
      if (sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is EventsViewCondition)
      {
        EventsViewConditionControl conditionControl = null;
        EventsViewCondition condition = (EventsViewCondition)((ToolStripMenuItem)sender).Tag;

        // Looks for a control that already holds an equal condition, where CompareTo returns 0, so
        // the same quick filter is not added twice.
        foreach (EventsViewConditionControl tmpConditionControl in panelConditionsContainer.Controls)
        {
          if (tmpConditionControl != null && tmpConditionControl.Condition.CompareTo(condition) == 0)
          {
            conditionControl = tmpConditionControl;
            break;
          }
        }

        // Nothing is added or refreshed unless SetCondition returns true.
        if (SetCondition(condition))
        {
          if (conditionControl == null)
          {
            // A new control gets the same edit, delete and name handlers as other condition
            // controls. Docking it at Top stacks it inside the panel.
            conditionControl = new EventsViewConditionControl();
            conditionControl.EditConditionRequested += control_EditConditionRequested;
            conditionControl.DeleteConditionRequested += control_DeleteConditionRequested;
            conditionControl.NameChanged += control_NameChanged;
            conditionControl.Enabled = true;
            conditionControl.Condition = condition;
            condition.Changed = false;
            conditionControl.Dock = DockStyle.Top;
            panelConditionsContainer.Controls.Add(conditionControl);
          }
          else
          {
            // Assigning the existing condition to itself runs the Condition setter again on the
            // same object.
            conditionControl.Condition = conditionControl.Condition;
          }
          // Exactly one control, the matched or new one, ends up selected with its details shown.
          // All the others are collapsed and deselected.
          foreach (EventsViewConditionControl tmpConditionControl in panelConditionsContainer.Controls)
          {
            if (tmpConditionControl != null)
            {
              if (tmpConditionControl == conditionControl)
              {
                tmpConditionControl.DetailsVisible = true;
                tmpConditionControl.Selected = true;
              }
              else
              {
                tmpConditionControl.DetailsVisible = false;
                tmpConditionControl.Selected = false;
              }
            }
          }

          // The grid is re-queried so that it reflects the condition just applied.
          RefreshData();
        }
      }
    }

    // Context menu events copy to clipboard and refresh
    private void copyIDToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Copies only when Tag holds a string, which the Opening handler sets to the selected
        // row's card code.
        if (copyIDToClipboardToolStripMenuItem.Tag is string) Clipboard.SetText((string)copyIDToClipboardToolStripMenuItem.Tag);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
    {
      RefreshData();
    }

    // Tooltip Data grid view events
    private void dataGridViewSystemEvents_MouseMove(object sender, MouseEventArgs e)
    {
      DataGridView.HitTestInfo info = dataGridViewSystemEvents.HitTest(e.X, e.Y);
      // The tooltip is updated only when the pointer moves to a different cell, not on every mouse
      // move inside the same cell.
      if (_lastHitColumnIndex != info.ColumnIndex || _lastHitRowIndex != info.RowIndex)
      {
        _lastHitColumnIndex = info.ColumnIndex;
        _lastHitRowIndex = info.RowIndex;

        // HitTest returns -1 for the row or column over headers or empty space, so this branch
        // runs only for a data cell.
        if (_lastHitColumnIndex > -1 && _lastHitRowIndex > -1)
        {
          DataGridViewCell cell = dataGridViewSystemEvents.Rows[_lastHitRowIndex].Cells[_lastHitColumnIndex];
          ArchiveEvent par = (ArchiveEvent)dataGridViewSystemEvents.Rows[cell.RowIndex].DataBoundItem;

          // Any tooltip already showing is hidden first, so at most one message is visible at a
          // time.
          toolTip2.Hide(dataGridViewSystemEvents);
          // Columns 3, 4 and 5 are checked against the system, module and event lookup flags. The
          // tooltip is placed at the cell centre: the column's left edge plus half the width, and
          // the row's top plus half the height.
          if (info.ColumnIndex == 3 && !par.ControllerFound) toolTip2.Show(rsSystemNotFound, dataGridViewSystemEvents, info.ColumnX + cell.Size.Width / 2, info.RowY + cell.Size.Height / 2);
          if (info.ColumnIndex == 4 && !par.ModuleFound) toolTip2.Show(rsModuleNotFound, dataGridViewSystemEvents, info.ColumnX + cell.Size.Width / 2, info.RowY + cell.Size.Height / 2);
          if (info.ColumnIndex == 5 && !par.EventFound) toolTip2.Show(rsEventNotFound, dataGridViewSystemEvents, info.ColumnX + cell.Size.Width / 2, info.RowY + cell.Size.Height / 2);
        }
        else toolTip2.Hide(dataGridViewSystemEvents);
      }
    }
  }
}
