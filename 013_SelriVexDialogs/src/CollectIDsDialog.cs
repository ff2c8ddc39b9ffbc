/*
 * Shows a list of scanned card codes with their database status and saves them as new or changed
 * cards. The constructor classifies each code through InsertCard and adds it to a grid. The user
 * sets a description pattern and start index, which RefreshDescriptions applies to every row, and
 * can reorder or delete rows. On OK, buttonOK_Click saves the grid top-down and may create a
 * person in the chosen folder. Load and FormClosing read and write the pattern, start index,
 * folder and per-card options through ConfigurationXml, so they carry over between sessions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;

using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Dialogs;

namespace SelriVex.Dialogs
{
  public partial class CollectIDsDialog : Form, ITranslatable
  {
    /// <summary>
    /// Folder ids the user may pick. The constructor replaces this list with the caller's list.
    /// Load uses it to check a remembered folder, and the folder selector receives it.
    /// </summary>
    private List<int> _enabledFolders = new List<int>();

    /// <summary>
    /// The database used for every lookup and save. The constructor sets it before any InsertCard
    /// call needs it.
    /// </summary>
    private IDDatabase _database;

    /// <summary>
    /// These five options prefill the per-card CollectIDDialog during OK. They are overwritten by
    /// its answers and persisted on closing, so the next session starts from the last choices.
    /// </summary>
    private bool _useCurrentDescription;
    private bool _changeCardFlags;
    private bool _flagVisitors;
    private bool _flagOneShot;
    private CollectIDDialog.PersonalCardOperations _personalCardOperation = CollectIDDialog.PersonalCardOperations.KeepCurrent;

    /// <summary>
    /// Translatable texts. In the pattern strings, {0} is the row index. In the status strings, {0}
    /// is the card's stored text and {1} is the person's ToString.
    /// </summary>
    [Translatable]
    private static string rsButtonDefaultDescriptionPattern = "Set default card description (\"Card {0}\"). Pattern \"{0}\" represents index of the ID.";
    [Translatable]
    private static string rsDefaultDescriptionPattern = "Card {0}";
    [Translatable]
    private static string rsDescriptionPatternDoesNotContainPattern = "Description pattern does not contain the \"{0}\" string, which is replaced by the ID index. All inserted IDs will have the same description.";
    [Translatable]
    private static string rsNotSelected = "Not selected";

    [Translatable]
    private static string rsCardStatusNewCard = "unknown ID";
    [Translatable]
    private static string rsCardStatusDeletedCard = "known deleted ID (\"{0}\")";
    [Translatable]
    private static string rsCardStatusExistingCard = "known unassigned ID (\"{0}\")";
    [Translatable]
    private static string rsCardStatusAssignedCard = "known assigned ID (\"{0} - {1}\")";
    [Translatable]
    private static string rsCardStatusError = "error: {0}";
    [Translatable]
    private static string rsReallyDeleteSelectedCards = "Do you really want to delete selected IDs ({0})?";
    [Translatable]
    private static string rsInsertedCards = "{0} new IDs saved.";
    [Translatable]
    private static string rsModifiedCards = "{0} IDs modified.";
    [Translatable]
    private static string rsReallyQuit = "List of collected IDs contains some unsaved records. Do you really want to exit?";
    [Translatable]
    private static string rsValueIsNotValidAsDescriptionPattern = "Value \"{0}\" is not valid as desciption pattern.";

    #region Construction
    /// <summary>
    /// Constructor
    /// </summary>
    public CollectIDsDialog(IDDatabase database, List<IDCardCode> cardCodes, List<int> enabledFolders, Form ownerForm)
    {
      Owner = ownerForm;

      // Controls must exist before LoadStrings writes their texts and before InsertCard reads the
      // pattern and start index.
      InitializeComponent();

      // LoadStrings fills the empty pattern box with the default, so the cards inserted below get
      // "Card n" descriptions. If Load later sets a saved pattern, TextChanged recomputes all
      // rows.
      LoadStrings();

      _database = database;
      _enabledFolders = enabledFolders;

      // The designer default maximum of 100 would reject larger saved start indexes when Load
      // assigns Value.
      numericUpDownStartIndex.Maximum = int.MaxValue;

      // A code that repeats in the list does not add a second row. InsertCard only selects the
      // existing row with that UID.
      foreach (IDCardCode cardCode in cardCodes)
      {
        InsertCard(cardCode);
      }
    }
    #endregion Construction

    #region Public methods
    /// <summary>
    /// Returns form's names to be translated
    /// </summary>
    public NameValueCollection GetNames()
    {
      // Controls whose texts come from DiaText or are set at run time are removed, so the
      // translation tool does not offer them.
      NameValueCollection names = TranslationManager.GetNames(this);
      names.Remove(buttonOK.Name);
      names.Remove(buttonCancel.Name);
      names.Remove(buttonHelp.Name);
      names.Remove(labelDescriptionExample.Name);
      names.Remove(linkLabelFolder.Name);
      return names;
    }

    public void LoadStrings()
    {
      // The TranslationManager fills the [Translatable] fields and control texts first. The shared
      // button and tooltip titles are then overwritten from DiaText.
      TranslationManager.LoadStrings(this);

      buttonOK.Text = DiaText.OK;
      buttonCancel.Text = DiaText.CANCEL;
      buttonHelp.Text = DiaText.HELP;

      toolTip1.ToolTipTitle = DiaText.INFORMATION;
      toolTip2.ToolTipTitle = DiaText.WARNING;

      toolTip1.SetToolTip(buttonDefaultDescriptionPattern, rsButtonDefaultDescriptionPattern);

      // The default is set only when the box is empty, so re-translating with Alt+T keeps a
      // pattern the user typed or Load restored.
      if (textBoxDescriptionPattern.Text == string.Empty)
      {
        textBoxDescriptionPattern.Text = rsDefaultDescriptionPattern;
      }

      // A selected folder keeps showing its name; only the empty state shows the translated "not
      // selected" text.
      if (linkLabelFolder.Tag == null)
      {
        linkLabelFolder.Text = rsNotSelected;
      }
    }
    #endregion Public methods

    #region Event handling methods
    private void CollectIDsDialog_Load(object sender, EventArgs e)
    {
      // Each saved value below is applied only when its key is present and parses. Otherwise the
      // control or field keeps its current value.
      ConfigurationXml.LoadConfiguration(this);
      NameValueCollection propertyNames = ConfigurationXml.GetSection(this, Name);

      if (propertyNames[textBoxDescriptionPattern.Name] != null)
      {
        textBoxDescriptionPattern.Text = propertyNames[textBoxDescriptionPattern.Name];
      }

      int index;

      if (propertyNames[numericUpDownStartIndex.Name] != null && int.TryParse(propertyNames[numericUpDownStartIndex.Name], out index))
      {
        numericUpDownStartIndex.Value = index;
      }

      // A remembered folder id is restored only if it is still among the enabled folders. If
      // loading it fails, the error is shown and the Tag is cleared.
      if (propertyNames[linkLabelFolder.Name] != null && int.TryParse(propertyNames[linkLabelFolder.Name], out index) && _enabledFolders.Contains(index))
      {
        try
        {
          Cursor.Current = Cursors.WaitCursor;

          IDFolder folder = _database.LoadIDStromItem(index);
          linkLabelFolder.Tag = folder;
          linkLabelFolder.Text = folder.Name;
          toolTip1.SetToolTip(linkLabelFolder, _database.LoadIDStromItemPath(folder.Id));
        }
        catch (Exception error)
        {
          MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
          linkLabelFolder.Tag = null;
        }
        finally
        {
          Cursor.Current = Cursors.Default;
        }
      }

      // This covers a missing key, a disabled folder, an unparsable id and a failed load alike.
      if (linkLabelFolder.Tag == null)
      {
        linkLabelFolder.Text = rsNotSelected;
        toolTip1.SetToolTip(linkLabelFolder, rsNotSelected);
      }

      bool value;

      if (propertyNames[checkBoxCreatePersonalCards.Name] != null && bool.TryParse(propertyNames[checkBoxCreatePersonalCards.Name], out value))
      {
        // The checkbox can only come back checked when a folder was actually restored. Because the
        // Tag then holds a folder, CheckedChanged does not open the selector.
        checkBoxCreatePersonalCards.Checked = value && linkLabelFolder.Tag is IDFolder;
      }

      if (propertyNames["UseCurrentDescription"] != null && bool.TryParse(propertyNames["UseCurrentDescription"], out value))
      {
        _useCurrentDescription = value;
      }

      if (propertyNames["ChangeCardFlags"] != null && bool.TryParse(propertyNames["ChangeCardFlags"], out value))
      {
        _changeCardFlags = value;
      }

      if (propertyNames["FlagVisitors"] != null && bool.TryParse(propertyNames["FlagVisitors"], out value))
      {
        _flagVisitors = value;
      }

      if (propertyNames["FlagOneShot"] != null && bool.TryParse(propertyNames["FlagOneShot"], out value))
      {
        _flagOneShot = value;
      }

      // The current value is passed as the fallback, so KeepCurrent stays in effect when the key
      // is missing.
      _personalCardOperation = (CollectIDDialog.PersonalCardOperations)ConfigurationXml.GetValue(propertyNames, "PersonalCardOperation", _personalCardOperation);
    }

    private void CollectIDsDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Builds the section from scratch each time. The folder key is written only when a folder is
      // selected, so its absence makes Load show "not selected".
      NameValueCollection propertyNames = new NameValueCollection();
      propertyNames = ConfigurationXml.AppendConfiguration(propertyNames, this);

      propertyNames.Add(textBoxDescriptionPattern.Name, textBoxDescriptionPattern.Text);
      propertyNames.Add(numericUpDownStartIndex.Name, numericUpDownStartIndex.Value.ToString());
      propertyNames.Add(checkBoxCreatePersonalCards.Name, checkBoxCreatePersonalCards.Checked.ToString());

      if (linkLabelFolder.Tag is IDFolder)
      {
        propertyNames.Add(linkLabelFolder.Name, ((IDFolder)linkLabelFolder.Tag).Id.ToString());
      }

      propertyNames.Add("UseCurrentDescription", _useCurrentDescription.ToString());
      propertyNames.Add("ChangeCardFlags", _changeCardFlags.ToString());
      propertyNames.Add("FlagVisitors", _flagVisitors.ToString());
      propertyNames.Add("FlagOneShot", _flagOneShot.ToString());

      ConfigurationXml.SetValue(propertyNames, "PersonalCardOperation", _personalCardOperation);

      ConfigurationXml.SetSection(this, Name, propertyNames);
    }

    /// <summary>
    /// Static entry point. Administrators get the id of every folder; other users get only their
    /// assigned folders. Any failure while loading folders shows the error, and cancel stays true,
    /// so the dialog is never opened.
    /// </summary>
    public static void Collect(IDDatabase database, Form ownerForm, List<IDCardCode> cardCodes)
    {
      bool cancel = true;
      List<int> folders = new List<int>();

      try
      {
        Cursor.Current = Cursors.WaitCursor;

        if (database.LoggedInUser.IsAdministrator())
        {
          foreach (IDFolder folder in database.LoadIDStromCollection())
          {
            folders.Add(folder.Id);
          }
        }
        else
        {
          folders = database.GetAssignedFolders(database.LoggedInUser);
        }

        cancel = false;
      }
      catch (Exception error)
      {
        MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      if (!cancel)
      {
        CollectIDsDialog collectIDsDialog = new CollectIDsDialog(database, cardCodes, folders, ownerForm);
        collectIDsDialog.ShowDialog();
      }
    }

    /// <summary>
    /// Any edit to the pattern renumbers and re-describes every row and refreshes the example
    /// label.
    /// </summary>
    private void textBoxDescriptionPattern_TextChanged(object sender, EventArgs e)
    {
      RefreshDescriptions();
    }

    private void numericUpDownStartIndex_ValueChanged(object sender, EventArgs e)
    {
      RefreshDescriptions();
    }

    /// <summary>
    /// Looks up the UID and sets a status. A card with a person id above 0 counts as assigned even
    /// if it is marked deleted. Otherwise it is deleted or existing, and with no match it is new. A
    /// lookup exception marks the card as Error with the message. The card stays null only if the
    /// CollectedCard constructor throws, and then nothing is added.
    /// </summary>
    private void InsertCard(IDCardCode data)
    {
      CollectedCard card = null;

      try
      {
        Cursor.Current = Cursors.WaitCursor;

        card = new CollectedCard(data.Uid);

        IDCard dbCard = _database.FindCardCode(card.UidString);

        if (dbCard != null)
        {
          card.Id = dbCard.Id;
          card.IdPerson = dbCard.IDPerson;

          if (dbCard.IDPerson > 0)
          {
            card.CardStatus = CollectedCard.CardStatuses.AssignedCard;
            IDPerson person = _database.LoadIDPersonShort(card.IdPerson);
            card.StatusDescription = string.Format(rsCardStatusAssignedCard, dbCard.Text, person.ToString());
          }
          else if (dbCard.Deleted)
          {
            card.CardStatus = CollectedCard.CardStatuses.DeletedCard;
            card.StatusDescription = string.Format(rsCardStatusDeletedCard, dbCard.Text);
          }
          else
          {
            card.CardStatus = CollectedCard.CardStatuses.ExistingCard;
            card.StatusDescription = string.Format(rsCardStatusExistingCard, dbCard.Text);
          }
        }
        else
        {
          card.CardStatus = CollectedCard.CardStatuses.NewCard;
          card.StatusDescription = rsCardStatusNewCard;
        }
      }
      catch (Exception error)
      {
        if (card != null)
        {
          card.CardStatus = CollectedCard.CardStatuses.Error;
          card.StatusDescription = string.Format(rsCardStatusError, error.Message);
        }
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      if (card != null)
      {
        DataGridViewRow row = null;

        // Every row's Tag must hold a CollectedCard. A row with the same UID is selected and all
        // others are deselected, so a repeated scan just highlights its row.
        foreach (DataGridViewRow r in dataGridViewCollectedIDs.Rows)
        {
          if (((CollectedCard)r.Tag).Uid == card.Uid)
          {
            row = r;
            r.Selected = true;
            dataGridViewCollectedIDs.CurrentCell = r.Cells[0];
          }
          else
          {
            r.Selected = false;
          }
        }

        if (row == null)
        {
          row = new DataGridViewRow();

          try
          {
            // The new row's index is the row count before adding. With start index 1 and two rows
            // present, the pattern "Card {0}" gives "Card 3", matching what RefreshDescriptions
            // would compute for that position.
            card.Description = string.Format(textBoxDescriptionPattern.Text, dataGridViewCollectedIDs.Rows.Count + numericUpDownStartIndex.Value);
          }
          catch
          {
            // A pattern that string.Format rejects, such as one with an unmatched brace, is used
            // as literal text.
            card.Description = textBoxDescriptionPattern.Text;
          }

          row.CreateCells(dataGridViewCollectedIDs);
          // Values go in grid column order: status image, UID string, description, status text.
          row.SetValues(card.StatusImage, card.UidString, card.Description, card.StatusDescription);
          row.Tag = card;

          dataGridViewCollectedIDs.Rows.Add(row);
          row.Selected = true;

          dataGridViewCollectedIDs.CurrentCell = row.Cells[0];
        }
      }
    }

    /// <summary>
    /// The example shows the start index itself. The box turns pink when the pattern lacks "{0}" or
    /// cannot be formatted, and textBoxDescriptionPattern_Leave reads that colour.
    /// </summary>
    private void RefreshDescriptions()
    {
      try
      {
        labelDescriptionExample.Text = string.Format(textBoxDescriptionPattern.Text, numericUpDownStartIndex.Value);

        if (textBoxDescriptionPattern.Text.Contains("{0}"))
        {
          textBoxDescriptionPattern.BackColor = SystemColors.Window;
        }
        else
        {
          textBoxDescriptionPattern.BackColor = Color.LightPink;
        }
      }
      catch
      {
        textBoxDescriptionPattern.BackColor = Color.LightPink;
      }

      // Row i gets start index + i. With start 5 and three rows, the descriptions become "Card 5",
      // "Card 6" and "Card 7", so deleting or moving rows closes the numbering gaps.
      for (int i = 0; i < dataGridViewCollectedIDs.Rows.Count; i++)
      {
        CollectedCard card = (CollectedCard)dataGridViewCollectedIDs.Rows[i].Tag;

        try
        {
          card.Description = string.Format(textBoxDescriptionPattern.Text, (numericUpDownStartIndex.Value + i).ToString());
        }
        catch
        {
          card.Description = textBoxDescriptionPattern.Text;
        }

        dataGridViewCollectedIDs.Rows[i].SetValues(card.StatusImage, card.UidString, card.Description, card.StatusDescription);
      }
    }

    private void textBoxDescriptionPattern_Leave(object sender, EventArgs e)
    {
      // Pink covers two cases. If formatting succeeds, the pattern merely lacks "{0}" and gets the
      // same-description warning. If it throws, the invalid-pattern warning is shown at a fixed
      // point on the form.
      if (textBoxDescriptionPattern.BackColor == Color.LightPink)
      {
        try
        {
          string.Format(textBoxDescriptionPattern.Text, numericUpDownStartIndex.Value);

          toolTip2.Show(string.Empty, textBoxDescriptionPattern, textBoxDescriptionPattern.Width, textBoxDescriptionPattern.Height, 5000);
          toolTip2.Show(rsDescriptionPatternDoesNotContainPattern, textBoxDescriptionPattern, textBoxDescriptionPattern.Width, textBoxDescriptionPattern.Height, 5000);
        }
        catch
        {
          toolTip2.Show(string.Format(rsValueIsNotValidAsDescriptionPattern, textBoxDescriptionPattern.Text), this, new Point(50, 140), 5000);
        }
      }
    }

    private void buttonOK_KeyDown(object sender, KeyEventArgs e)
    {
      // Alt+T while the OK button has focus opens the translation tool for this form.
      if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
      {
        TranslationManager.Manager.Translate(this);
      }
    }

    private void linkLabelFolder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // An id of 0 is passed when no folder is selected yet.
      int currentFolder = 0;
      IDFolder folder = null;

      if (linkLabelFolder.Tag is IDFolder)
      {
        folder = (IDFolder)linkLabelFolder.Tag;
        currentFolder = folder.Id;
      }

      // A true result with a folder selects it. A true result with null clears the selection and
      // unchecks the box. A false result only resets the texts when no folder was selected before.
      if (SelectIDStromItemDlg.Select(_database, currentFolder, _enabledFolders, out folder))
      {
        if (folder != null)
        {
          linkLabelFolder.Tag = folder;
          linkLabelFolder.Text = folder.Name;

          try
          {
            Cursor.Current = Cursors.WaitCursor;

            // The tooltip shows the folder's full path. If loading the path fails, the folder
            // stays selected with an empty tooltip.
            toolTip1.SetToolTip(linkLabelFolder, _database.LoadIDStromItemPath(folder.Id));
          }
          catch (Exception error)
          {
            MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            toolTip1.SetToolTip(linkLabelFolder, string.Empty);
            checkBoxCreatePersonalCards.Checked = true;
          }
          finally
          {
            Cursor.Current = Cursors.Default;
          }
        }
        else
        {
          linkLabelFolder.Tag = null;
          linkLabelFolder.Text = rsNotSelected;
          toolTip1.SetToolTip(linkLabelFolder, rsNotSelected);
          // Unchecking fires CheckedChanged, which disables the link. With the box unchecked, it
          // does not call back into this method.
          checkBoxCreatePersonalCards.Checked = false;
        }
      }
      else if (linkLabelFolder.Tag == null)
      {
        linkLabelFolder.Text = rsNotSelected;
        toolTip1.SetToolTip(linkLabelFolder, rsNotSelected);
        checkBoxCreatePersonalCards.Checked = false;
      }
    }

    private void checkBoxCreatePersonalCards_CheckedChanged(object sender, EventArgs e)
    {
      // The folder link is only usable while personal cards are to be created.
      linkLabelFolder.Enabled = checkBoxCreatePersonalCards.Checked;

      // Checking the box without a folder opens the selector at once. Cancelling it unchecks the
      // box again through linkLabelFolder_LinkClicked.
      if (linkLabelFolder.Tag == null && checkBoxCreatePersonalCards.Checked)
      {
        linkLabelFolder_LinkClicked(this, new LinkLabelLinkClickedEventArgs(linkLabelFolder.Links[0]));
      }
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      // Selected rows are gathered before removal, because removing while walking the index would
      // shift the rows and skip some.
      List<DataGridViewRow> rows = new List<DataGridViewRow>();

      for (int i = 0; i < dataGridViewCollectedIDs.Rows.Count; i++)
      {
        if (dataGridViewCollectedIDs.Rows[i].Selected)
        {
          rows.Add(dataGridViewCollectedIDs.Rows[i]);
        }
      }

      if (rows.Count > 0)
      {
        // The question defaults to No (Button2). After deletion the remaining rows are renumbered.
        if (MessageBox.Show(string.Format(rsReallyDeleteSelectedCards, rows.Count.ToString()), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
        {
          foreach (DataGridViewRow row in rows)
          {
            dataGridViewCollectedIDs.Rows.Remove(row);
          }

          RefreshDescriptions();
        }
      }
    }

    private void dataGridViewCollectedIDs_SelectionChanged(object sender, EventArgs e)
    {
      // Up needs exactly one selected row that is not first, and Down one that is not last. With
      // three rows and index 2 selected, Down is disabled.
      buttonDelete.Enabled = dataGridViewCollectedIDs.SelectedRows.Count > 0;
      buttonUp.Enabled = dataGridViewCollectedIDs.SelectedRows.Count == 1 && dataGridViewCollectedIDs.SelectedRows[0].Index > 0;
      buttonDown.Enabled = dataGridViewCollectedIDs.SelectedRows.Count == 1 && dataGridViewCollectedIDs.SelectedRows[0].Index < dataGridViewCollectedIDs.Rows.Count - 1;
    }

    private void buttonUp_Click(object sender, EventArgs e)
    {
      // Relies on SelectionChanged having disabled this button for the top row, so index - 1 is
      // never negative here.
      if (dataGridViewCollectedIDs.SelectedRows.Count > 0)
      {
        DataGridViewRow row = dataGridViewCollectedIDs.SelectedRows[0];
        int index = row.Index;

        dataGridViewCollectedIDs.Rows.RemoveAt(index);
        dataGridViewCollectedIDs.Rows.Insert(index - 1, row);

        // Removing and reinserting the row disturbs the selection, so all rows are deselected and
        // only the moved row is reselected.
        foreach (DataGridViewRow r in dataGridViewCollectedIDs.SelectedRows)
        {
          r.Selected = false;
        }

        row.Selected = true;

        // Moving a row changes its position, so descriptions are renumbered to follow the new
        // order.
        RefreshDescriptions();
      }
    }

    private void buttonDown_Click(object sender, EventArgs e)
    {
      if (dataGridViewCollectedIDs.SelectedRows.Count > 0)
      {
        DataGridViewRow row = dataGridViewCollectedIDs.SelectedRows[0];
        int index = row.Index;

        // Relies on the button being disabled for the last row, so index + 1 stays within the row
        // count after removal.
        dataGridViewCollectedIDs.Rows.RemoveAt(index);
        dataGridViewCollectedIDs.Rows.Insert(index + 1, row);

        foreach (DataGridViewRow r in dataGridViewCollectedIDs.SelectedRows)
        {
          r.Selected = false;
        }

        RefreshDescriptions();

        row.Selected = true;

        // Setting the current cell keeps focus and scrolling on the moved row.
        dataGridViewCollectedIDs.CurrentCell = row.Cells[0];
      }
    }

    /// <summary>
    /// Saves rows from the top and removes each row right after its save. An exception therefore
    /// leaves only the unsaved rows, and setting DialogResult to None keeps the dialog open while
    /// the summary still reports what was saved.
    /// </summary>
    private void buttonOK_Click(object sender, EventArgs e)
    {
      bool optionDialogShown = false;
      int insertedCards = 0;
      int modifiedCards = 0;

      try
      {
        Cursor.Current = Cursors.WaitCursor;

        while (dataGridViewCollectedIDs.Rows.Count > 0)
        {
          CollectedCard collectedCard = (CollectedCard)dataGridViewCollectedIDs.Rows[0].Tag;
          // The card is looked up again at save time, not taken from its InsertCard status.
          IDCard dbCard = _database.FindCardCode(collectedCard.UidString);

          if (dbCard != null)
          {
            // The options dialog is shown for an existing card while no Retry answer has been
            // given. OK applies the answers to this card and asks again for the next existing
            // card. Retry applies them to all remaining cards without asking.
            if (!optionDialogShown)
            {
              CollectIDDialog collectIDDialog = new CollectIDDialog(checkBoxCreatePersonalCards.Checked);

              collectedCard.Id = dbCard.Id;
              collectedCard.IdPerson = dbCard.IDPerson;

              // The status is recomputed with the same rules as InsertCard, so the options dialog
              // shows the card's current state.
              if (dbCard.IDPerson > 0)
              {
                collectedCard.CardStatus = CollectedCard.CardStatuses.AssignedCard;
                IDPerson person = _database.LoadIDPersonShort(collectedCard.IdPerson);
                collectedCard.StatusDescription = string.Format(rsCardStatusAssignedCard, dbCard.Text, person.ToString());
              }
              else if (dbCard.Deleted)
              {
                collectedCard.CardStatus = CollectedCard.CardStatuses.DeletedCard;
                collectedCard.StatusDescription = string.Format(rsCardStatusDeletedCard, dbCard.Text);
              }
              else
              {
                collectedCard.CardStatus = CollectedCard.CardStatuses.ExistingCard;
                collectedCard.StatusDescription = string.Format(rsCardStatusExistingCard, dbCard.Text);
              }

              collectIDDialog.UseCurrentDescription = _useCurrentDescription;
              collectIDDialog.ChangeFlags = _changeCardFlags;

              // Without a flag change, the dialog starts from the card's stored flags rather than
              // the remembered ones.
              if (_changeCardFlags)
              {
                collectIDDialog.FlagVisitors = _flagVisitors;
                collectIDDialog.FlagOneShot = _flagOneShot;
              }
              else
              {
                collectIDDialog.FlagVisitors = dbCard.Visitors;
                collectIDDialog.FlagOneShot = dbCard.OneShot;
              }

              collectIDDialog.PersonalCardOperation = _personalCardOperation;
              collectIDDialog.UIDString = collectedCard.UidString;
              collectIDDialog.NewDescription = collectedCard.Description;
              collectIDDialog.CardStatusText = collectedCard.StatusDescription;
              collectIDDialog.CardStatusImage = collectedCard.StatusImage;
              collectIDDialog.CurrentDescription = dbCard.Text;

              // The wait cursor is dropped while the modal dialog waits for input and restored
              // afterwards.
              Cursor.Current = Cursors.Default;

              DialogResult result = collectIDDialog.ShowDialog();

              switch (result)
              {
                case DialogResult.Retry:
                case DialogResult.OK:
                  optionDialogShown = result == DialogResult.Retry;
                  _useCurrentDescription = collectIDDialog.UseCurrentDescription;
                  _changeCardFlags = collectIDDialog.ChangeFlags;
                  _flagVisitors = collectIDDialog.FlagVisitors;
                  _flagOneShot = collectIDDialog.FlagOneShot;
                  _personalCardOperation = collectIDDialog.PersonalCardOperation;
                  break;

                // Cancel keeps this dialog open and returns before the summary. Rows saved so far
                // are already removed. Any result other than OK, Retry or Cancel leaves the
                // options unchanged, and the card is still saved with them.
                case DialogResult.Cancel:
                  DialogResult = DialogResult.None;
                  return;
              }

              Cursor.Current = Cursors.WaitCursor;
            }

            // The card text is replaced unless the current description is to be kept. A person
            // created below takes this text as its family name.
            if (!_useCurrentDescription)
            {
              dbCard.Text = collectedCard.Description;
            }

            if (_changeCardFlags)
            {
              dbCard.Visitors = _flagVisitors;
              dbCard.OneShot = _flagOneShot;
            }

            switch (_personalCardOperation)
            {
              // A new person is created in the selected folder only when one is chosen; otherwise
              // the person link is left as it was. ReleaseOnly unlinks the person, and KeepCurrent
              // changes nothing.
              case CollectIDDialog.PersonalCardOperations.ReleaseAndAssignNew:
                if (linkLabelFolder.Tag is IDFolder)
                {
                  IDPerson person = new IDPerson();
                  person.Family = dbCard.Text;
                  person.ParentFolder = (IDFolder)linkLabelFolder.Tag;
                  _database.SaveIDPerson(person);
                  dbCard.IDPerson = person.Id;
                }

                break;

              case CollectIDDialog.PersonalCardOperations.ReleaseOnly:
                dbCard.IDPerson = 0;
                break;
            }

            // Saving always clears the deleted mark, so a known deleted ID becomes active again.
            dbCard.Deleted = false;

            _database.SaveIDCard(dbCard);

            modifiedCards++;
          }
          else // new card
          {
            dbCard = new IDCard();
            dbCard.Code = new IDCardCode(collectedCard.Uid);
            dbCard.Text = collectedCard.Description;

            // A new card starts with no person. It gets one only when the checkbox is on and a
            // folder is selected.
            if (dbCard.IDPerson == 0 && checkBoxCreatePersonalCards.Checked && linkLabelFolder.Tag is IDFolder)
            {
              IDPerson person = new IDPerson();
              person.Family = dbCard.Text;
              person.ParentFolder = (IDFolder)linkLabelFolder.Tag;
              _database.SaveIDPerson(person);
              dbCard.IDPerson = person.Id;
            }

            _database.SaveIDCard(dbCard);

            insertedCards++;
          }

          dataGridViewCollectedIDs.Rows.RemoveAt(0);
        }
      }
      catch (Exception error)
      {
        DialogResult = DialogResult.None;
        MessageBox.Show(error.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      // Both counts are reported whether all rows were saved or an error stopped the loop.
      MessageBox.Show(string.Format(rsInsertedCards, insertedCards) + "\r\n" + string.Format(rsModifiedCards, modifiedCards), DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
      // Confirmation is asked only while unsaved rows remain. Answering No sets DialogResult to
      // None, which cancels the close the button's DialogResult would cause.
      if (dataGridViewCollectedIDs.Rows.Count > 0)
      {
        if (MessageBox.Show(rsReallyQuit, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
        {
          DialogResult = DialogResult.None;
        }
      }
    }

    private void buttonHelp_Click(object sender, EventArgs e)
    {
      try
      {
        System.Diagnostics.Process.Start(@"file://" + System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
      }
      catch
      {
        MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Stop);
      }
    }

    private void CollectIDsDialog_Shown(object sender, EventArgs e)
    {
      // Computes the initial Delete, Up and Down states for the rows inserted by the constructor.
      dataGridViewCollectedIDs_SelectionChanged(this, EventArgs.Empty);
    }

    private void buttonDefaultDescriptionPattern_Click(object sender, EventArgs e)
    {
      // Setting the text fires TextChanged, which applies the default pattern to all rows.
      textBoxDescriptionPattern.Text = rsDefaultDescriptionPattern;
    }
    #endregion Event handling methods
  }
}
