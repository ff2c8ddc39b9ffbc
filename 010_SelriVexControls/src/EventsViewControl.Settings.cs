/*
 * Saves and restores the user's event filter conditions as an XML setting, and handles the system
 * events and confirmations grids. The setting is keyed by the logged-in user id and this control's
 * full type name. ReadUserSetting rebuilds one condition control per stored condition, and
 * WriteUserSetting writes the panel's controls back in panel order. The event details dialog moves
 * between grid rows by reading and writing each event's Tag as its row index, which
 * ShowEventDetail and the previous and next handlers keep in step. Static helpers query and set
 * the default printer through WMI Win32_Printer, and read or write header and footer values under
 * a registry page setup key.
 */
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Dialogs;
using RALLARIO.Winform.Translations;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using DiaText = RALLARIO.Winform.Translations.DiaText;
using VallaFen.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RALLARIO.XmlLoadSave;
using System.Xml;
using SelriVex.DeviceStatus;
using RALLARIO.Winform.Configuration;
using System.Management;
using RALLARIO.Winform.Utils;

namespace SelriVex.Controls
{
  public partial class EventsViewControl : UserControl, ITranslatable, IControl
  {
    #region ISettings Members

    /// <summary>
    /// Reads the stored setting for the logged-in user. A missing setting or document leaves the
    /// panel unchanged, and any exception is shown in an error box rather than thrown. Restored
    /// controls are added to whatever the panel already holds; they do not replace it.
    /// </summary>
    public void ReadUserSetting()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        
        // The key pairs the user id with this control's full type name, the same pair
        // WriteUserSetting saves under, so the two must stay in step.
        PersonSetting settings = _database.Load(_database.LoggedInUser.Id, GetType().FullName);

        if (settings != null)
        {
          XmlDocument doc = settings.Xml;

          if (doc != null)
          {
            // Only child elements named Conditions are read; other elements under the root are
            // ignored.
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
              if (node.Name == "Conditions")
              {
                foreach (XmlNode subnode in node.ChildNodes)
                {
                  // Only children whose name equals the EventsViewCondition class name are loaded;
                  // any other child is skipped.
                  if (subnode.Name == typeof(EventsViewCondition).Name)
                  {
                    EventsViewCondition condition = new EventsViewCondition();
                    condition.LoadFromXml(subnode);
                    // Reset after loading so the restored condition starts with Changed false,
                    // whatever LoadFromXml left it as.
                    condition.Changed = false;

                    EventsViewConditionControl control = new EventsViewConditionControl();
                    // Each restored control gets the same three handlers, so edit, delete and
                    // rename requests reach this control.
                    control.EditConditionRequested += new System.EventHandler(control_EditConditionRequested);
                    control.DeleteConditionRequested += new System.EventHandler(control_DeleteConditionRequested);
                    control.NameChanged += new System.EventHandler(control_NameChanged);
                    control.Condition = condition;

                    // A control is added only when FillConditionStrings returns true; otherwise it
                    // is not shown, although its handlers are already attached.
                    if (FillConditionStrings(control))
                    {
                      // Docked to the top so the condition controls stack vertically in the panel.
                      control.Dock = DockStyle.Top;
                      this.panelConditionsContainer.Controls.Add(control);
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    /// <summary>
    /// Builds a fresh document with a Setting root holding one Conditions element, then saves it
    /// under the same user id and type name key that ReadUserSetting loads. Errors are shown in an
    /// error box, not thrown.
    /// </summary>
    public void WriteUserSetting()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;

        XmlDocument doc = new XmlDocument();
        doc.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><Setting></Setting>");

        XmlNode conditionsNode = doc.CreateElement("Conditions");
        // Every control in the panel is cast to EventsViewConditionControl, so the panel is
        // expected to hold only those.
        foreach (EventsViewConditionControl control in this.panelConditionsContainer.Controls)
        {
          if (control != null)
          {
            conditionsNode.AppendChild(control.Condition.SaveToXml(doc));
          }
        }
        // Conditions is appended even when empty, so saving with no controls stores an empty
        // Conditions element.
        doc.DocumentElement.AppendChild(conditionsNode);

        _database.Save(new PersonSetting(_database.LoggedInUser.Id, GetType().FullName, doc));
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }
    }

    #endregion

    /// <summary>
    /// Opens a modal details dialog for a grid row whose bound item is an ArchiveEvent; the header
    /// row index of -1 or another item type does nothing. Before the dialog is shown, the event's
    /// Tag is set to its row index so the previous and next handlers can find the current row.
    /// </summary>
    private void ShowEventDetail(int rowIndex)
    {
      if (rowIndex > -1 && dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem is ArchiveEvent)
      {
        EventDetailsDlg dialog = new EventDetailsDlg(_database, Owner);
        ((ArchiveEvent)dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem).Tag = rowIndex;
        dialog.CurrentEvent = (ArchiveEvent)dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem;
        dialog.PreviousEvent += new System.EventHandler(dialog_PreviousEvent);
        dialog.NextEvent += new System.EventHandler(dialog_NextEvent);
        // First and Last tell the dialog whether the row is at either end; with 5 rows, row 4
        // gives Last true because 4 >= 5 - 1.
        dialog.First = rowIndex == 0;
        dialog.Last = rowIndex >= dataGridViewSystemEvents.Rows.Count - 1;
        // The last image folder is passed in and read back after the dialog closes, so it carries
        // over to the next dialog.
        dialog.LastImageDir = this._lastImageDir;
        dialog.ShowDialog();
        this._lastImageDir = dialog.LastImageDir;
      }
    }
    private void dataGridViewSystemEvents_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      ShowEventDetail(e.RowIndex);
    }

    /// <summary>
    /// Moves the dialog to the next row. It deselects the current row, selects row Tag + 1, stamps
    /// that event's Tag with its new index and refreshes First and Last. Nothing happens when the
    /// current event's Tag is not an int.
    /// </summary>
    private void dialog_NextEvent(object sender, EventArgs e)
    {
      if (((EventDetailsDlg)sender).CurrentEvent.Tag is int)
      {
        int rowIndex = (int)((EventDetailsDlg)sender).CurrentEvent.Tag;
        dataGridViewSystemEvents.Rows[rowIndex].Selected = false;
        rowIndex++;
        dataGridViewSystemEvents.Rows[rowIndex].Selected = true;
        ((ArchiveEvent)dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem).Tag = rowIndex;
        ((EventDetailsDlg)sender).CurrentEvent = (ArchiveEvent)dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem;
        ((EventDetailsDlg)sender).First = rowIndex == 0;
        ((EventDetailsDlg)sender).Last = rowIndex >= dataGridViewSystemEvents.Rows.Count - 1;
      }
    }

    /// <summary>
    /// Mirrors dialog_NextEvent but steps to row Tag - 1. For example, going from row 3 to row 2
    /// sets First false, and Last is set by the same row count test.
    /// </summary>
    private void dialog_PreviousEvent(object sender, EventArgs e)
    {
      if (((EventDetailsDlg)sender).CurrentEvent.Tag is int)
      {
        int rowIndex = (int)((EventDetailsDlg)sender).CurrentEvent.Tag;
        dataGridViewSystemEvents.Rows[rowIndex].Selected = false;
        rowIndex--;
        dataGridViewSystemEvents.Rows[rowIndex].Selected = true;
        ((ArchiveEvent)dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem).Tag = rowIndex;
        ((EventDetailsDlg)sender).CurrentEvent = (ArchiveEvent)dataGridViewSystemEvents.Rows[rowIndex].DataBoundItem;
        ((EventDetailsDlg)sender).First = rowIndex == 0;
        ((EventDetailsDlg)sender).Last = rowIndex >= dataGridViewSystemEvents.Rows.Count - 1;
      }
    }

    /// <summary>
    /// Narrows a multi-row selection to its lowest-index row and opens details for it. SelectedRows
    /// shrinks each time a row is deselected, so the loop keeps deselecting entry 0 while
    /// remembering the smallest index seen. For example, selected rows 7, 2 and 5 leave only row 2
    /// selected.
    /// </summary>
    private void detailToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (dataGridViewSystemEvents.SelectedRows.Count > 0)
      {
        int firstRow = int.MaxValue;
        while (dataGridViewSystemEvents.SelectedRows.Count > 0)
        {
          if (firstRow > dataGridViewSystemEvents.SelectedRows[0].Index)
          {
            firstRow = dataGridViewSystemEvents.SelectedRows[0].Index;
          }
          dataGridViewSystemEvents.SelectedRows[0].Selected = false;
        }
        dataGridViewSystemEvents.Rows[firstRow].Selected = true;
        ShowEventDetail(firstRow);
      }
    }

    /// <summary>
    /// Gathers card codes from selected rows that hold an ArchiveEvent with a non-null card code,
    /// in ascending row order, and passes them to the collect dialog.
    /// </summary>
    private void nsertCardsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      List<IDCardCode> codes = new List<IDCardCode>();
      int firstRow = int.MaxValue;
      int lastRow = int.MinValue;
      foreach (DataGridViewRow row in dataGridViewSystemEvents.SelectedRows)
      {
        if (firstRow > row.Index)
        {
          firstRow = row.Index;
        }
        if (lastRow < row.Index)
        {
          lastRow = row.Index;
        }
      }
      // Makes lastRow exclusive for the loop; selected rows 3 and 6 scan rows 3 to 6 and add only
      // those still in SelectedRows. With no selection, firstRow stays int.MaxValue, so the loop
      // does not run and an empty list is passed.
      lastRow++;
      for (int i = firstRow; i < lastRow; i++)
      {
        if (dataGridViewSystemEvents.SelectedRows.Contains(dataGridViewSystemEvents.Rows[i]) && dataGridViewSystemEvents.Rows[i].DataBoundItem is ArchiveEvent && !((ArchiveEvent)dataGridViewSystemEvents.Rows[i].DataBoundItem).CardCode.IsNull())
        {
          codes.Add(((ArchiveEvent)dataGridViewSystemEvents.Rows[i].DataBoundItem).CardCode);
        }
      }
      CollectIDsDialog.Collect(_database, Owner, codes);
    }

    /// <summary>
    /// Lists printers through WMI and makes the first one whose name matches case-insensitively the
    /// default, returning true. Returns false when no name matches.
    /// </summary>
    public static bool SetDefaultPrinter(string defaultPrinter)
    {
      using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
      {
        using (ManagementObjectCollection objects = searcher.Get())
        {
          foreach (ManagementObject mo in objects)
          {
            if (string.Compare(mo["Name"].ToString(), defaultPrinter, true) == 0)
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
    /// Returns the name of the first printer whose Default property is true, treating a null
    /// Default as false. Returns null when no printer is marked default.
    /// </summary>
    public static string GetDefaultPrinterName()
    {
      ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ObjectQuery("SELECT * FROM Win32_Printer"));
      foreach (ManagementObject printer in searcher.Get())
      {
        if (printer["Default"] == null ? false : (bool)printer["Default"])
        {
          return printer["Name"] as string;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns a two-element array holding the header and then the footer. Each entry is an empty
    /// string when the key or value is missing, and registry exceptions are rethrown to the caller.
    /// </summary>
    public static string [] GetIEHeaderAndFooter()
    {
      // This method will get the values from the currently logged on user,
      // if no values are returned it will get the default values from the local machines

      string[] returnValue = new string[2] { string.Empty, string.Empty };

      try
      {
        string regKey = "Software\\\\Microsoft\\\\Internet Explorer\\\\PageSetup";
        Microsoft.Win32.RegistryKey key = null;

        // The key is opened read-only. The local machine key is only used when the current user has
        // none.
        key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regKey, false);
        if (key == null)
          key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey, false);
        if (key == null)
          return returnValue;

        // GetValue falls back to an empty string when the value name is absent.
        returnValue[0] = (string)key.GetValue("header", string.Empty);
        returnValue[1] = (string)key.GetValue("footer", string.Empty);

        key.Close();
      }
      catch
      {
        throw;
      }

      return returnValue;
    }

    /// <summary>
    /// Writes the header and footer to the current user's key, falling back to the local machine
    /// key. Security and access errors on that fallback are swallowed, and the method returns
    /// without writing when neither key opens.
    /// </summary>
    public static void SetIEHeaderAndFooter(string header, string footer)
    {
      string regKey = "Software\\\\Microsoft\\\\Internet Explorer\\\\PageSetup";
      Microsoft.Win32.RegistryKey key = null;

      key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regKey, true);
      if (key == null)
      {
        try { key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regKey, true); }
        catch (System.Security.SecurityException) { }
        catch (UnauthorizedAccessException) { }
      }
      if (key == null)
        return;

      key.SetValue("header", header);
      key.SetValue("footer", footer);

      key.Close();
    }

    private void selectColumnsToolStripMenuItem_Click(object sender, EventArgs e)
    {
      DataGridViewColumnsDlg.ShowDialog(rsEventListColumns, dataGridViewSystemEvents);
    }

    private void pictureBoxUserAutocompleteFilter_Click(object sender, EventArgs e)
    {
      // Places the options popup just below the user text box, at the screen point of its bottom
      // edge, widened to cover the text box and the picture box beside it.
      Point location = textBoxUser.PointToScreen(new Point(0, (textBoxUser.Location.Y + textBoxUser.Size.Height)));
      Rectangle controlRect = new Rectangle(location.X - 1, location.Y - 2, textBoxUser.Width + pictureBoxUserAutocompleteFilter.Width + 1, 0);
      SelectUserAutocompleteOptionsDialog.Options newOptions =
        SelectUserAutocompleteOptionsDialog.Show(
          controlRect,
        SelectUserAutocompleteOptionsDialog.Options.Residents |
          SelectUserAutocompleteOptionsDialog.Options.Visitors |
          SelectUserAutocompleteOptionsDialog.Options.Deleted, _lastUserAutocompleteOptions);
      // Filter data is refreshed only when the dialog was not cancelled and the chosen options
      // differ from the stored ones.
      if (!newOptions.HasFlag(SelectUserAutocompleteOptionsDialog.Options.Cancel) && (newOptions != this._lastUserAutocompleteOptions))
      {
        this._lastUserAutocompleteOptions = newOptions;
        RefreshFilterData();
      }
    }

    private void linkLabelYesterday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      this.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.Yesterday;
    }

    private void dataGridViewConfirmations_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex > -1 && dataGridViewConfirmations.Rows[e.RowIndex].DataBoundItem is ArchiveEventConfirmation)
      {
        ShowConfirmation((ArchiveEventConfirmation)dataGridViewConfirmations.Rows[e.RowIndex].DataBoundItem);
      }
    }

    /// <summary>
    /// Shows the confirmation dialog. Only when it returns true and the item was not already
    /// confirmed does this method stamp the logged-in user's id, save the item and rerun the system
    /// events selection handler. Save errors are shown in an error box.
    /// </summary>
    private void ShowConfirmation(ArchiveEventConfirmation confirmation)
    {
      // Read before the dialog runs so that an item that was already confirmed is not saved again.
      bool wasConfirmed = confirmation.Confirmed;
      if (ConfirmationDlg.Confirm(confirmation))
      {
        if (!wasConfirmed)
        {
          try
          {
            confirmation.Id_Person = _database.LoggedInUser.Id;
            _database.SaveArchiveEventConfirmation(confirmation);
            dataGridViewSystemEvents_SelectionChanged(this, EventArgs.Empty);
          }
          catch (Exception e)
          {
            MessageBox.Show(e.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    private void labelRefresh_MouseClick(object sender, MouseEventArgs e)
    {
      RefreshEvents();
    }

    /// <summary>
    /// Colours each data row from its bound confirmation's BackgroundColor; the header row, index
    /// -1, is skipped.
    /// </summary>
    private void dataGridViewConfirmations_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
      if (e.RowIndex >= 0)
      {
        DataGridViewRow row = dataGridViewConfirmations.Rows[e.RowIndex];
        row.DefaultCellStyle.BackColor = ((ArchiveEventConfirmation)row.DataBoundItem).BackgroundColor;
      }
    }

    /// <summary>
    /// Enter opens the confirmation only when exactly one row is selected. The key is marked
    /// handled on every Enter press, so the grid does not also act on it.
    /// </summary>
    private void dataGridViewConfirmations_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        e.Handled = true;
        if (dataGridViewConfirmations.SelectedRows.Count == 1)
        {
          if (dataGridViewConfirmations.SelectedRows[0].Index >= 0)
          {
            ShowConfirmation((ArchiveEventConfirmation)dataGridViewConfirmations.SelectedRows[0].DataBoundItem);
          }
        }
      }
    }

    /// <summary>
    /// Disposes the designer components container when disposing, then disposes the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
