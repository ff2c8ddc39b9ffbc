/*
 * Edits one attendance event through a path shared by Edit and New. SetEvent copies the event's
 * time, status and change description into the controls, ShowDialog runs, and only on OK does
 * GetEvent write them back into the same object. Edit works on the caller's event and fills the
 * history list. New works on a clone and hides that list. Both calls must pass the same dbVersion
 * to SetEvent and GetEvent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Utils;
using SolvaTia.Core;

namespace SolvaTia
{
    /// <summary>
    /// Edits one attendance event: time, status and, from database version 18, the change
    /// description. Edit also lists the event's change history.
    /// </summary>
    public class EditIDEventDlg : Form, ITranslatable
    {
        private Label labelDateTime;
        private DateTimePicker dateTimePickerEvent;
        private Label labelStatus;
        private ComboBox comboBoxStatus;
        private Label labelChangeDescription;
        private TextBox textBoxChangeDescription;
        private ListView listViewHistory;
        private ColumnHeader columnHeaderTime;
        private ColumnHeader columnHeaderStatus;
        private ColumnHeader columnHeaderChanged;
        private ColumnHeader columnHeaderChangedBy;
        private ColumnHeader columnHeaderDescription;
        private Button buttonOK;
        private Button buttonCancel;

        public EditIDEventDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
            buttonOK.Text = DiaText.Dictionary[DiaText.OK];
            buttonCancel.Text = DiaText.Dictionary[DiaText.STORNO];
        }

        /// <summary>
        /// Writes the edits into ev on OK and returns true.
        /// </summary>
        public static bool Edit(IDEvent ev, IDStatusCollection statuses, int dbVersion, List<IDEventHistoryItem> history)
        {
            EditIDEventDlg dlg = new EditIDEventDlg();
            dlg.SetEvent(ev, statuses, dbVersion);
            // A null history is allowed and leaves the list empty.
            if (history != null)
            {
                foreach (IDEventHistoryItem historyItem in history)
                {
                    // Statuses are looked up by id; one not in the collection shows its raw id
                    // number instead of a name.
                    IDStatus status = statuses.GetItemFromID(historyItem.Item.IdStatus);
                    ListViewItem item = new ListViewItem(historyItem.Item.EventDateTime.ToString());
                    item.SubItems.Add(status != null ? status.Name : historyItem.Item.IdStatus.ToString());
                    item.SubItems.Add(historyItem.Item.EventChangeDateTime.ToString());
                    item.SubItems.Add(historyItem.PersonDescription);
                    item.SubItems.Add(historyItem.Item.ChangeDescription);
                    dlg.listViewHistory.Items.Add(item);
                }
            }
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On cancel ev is left untouched; on OK it is changed in place, so the caller
                // holds the result.
                dlg.GetEvent(ev, dbVersion);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a new event (Id 0) made from the given one, which is left unchanged, or null
        /// when cancelled.
        /// </summary>
        public static IDEvent New(IDEvent ev, IDStatusCollection statuses, int dbVersion)
        {
            // Edits go to a clone so the source event stays as it is; Id 0 and the emptied
            // description are what the copy starts with.
            IDEvent newEvent = ev.Clone() as IDEvent;
            newEvent.Id = 0;
            newEvent.ChangeDescription = string.Empty;
            EditIDEventDlg dlg = new EditIDEventDlg();
            dlg.SetEvent(newEvent, statuses, dbVersion);
            // A new event has no change history to show.
            dlg.listViewHistory.Visible = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dlg.GetEvent(newEvent, dbVersion);
                return newEvent;
            }
            return null;
        }

        /// <summary>
        /// The event's status is preselected, else the first one, so OK always gives a known
        /// status.
        /// </summary>
        private void SetEvent(IDEvent ev, IDStatusCollection statuses, int dbVersion)
        {
            dateTimePickerEvent.Value = ev.EventDateTime;
            // Items are added in collection order; if several statuses share the event's id, the
            // last one stays selected, since the loop does not stop at a match.
            foreach (IDStatus status in statuses)
            {
                comboBoxStatus.Items.Add(status);
                if (status.Id == ev.IdStatus)
                {
                    comboBoxStatus.SelectedItem = status;
                }
            }
            // With no matching status the first item is chosen; for example, an event whose
            // IdStatus is absent from the collection gets the first status on OK.
            if (comboBoxStatus.SelectedItem == null && comboBoxStatus.Items.Count > 0)
            {
                comboBoxStatus.SelectedIndex = 0;
            }
            // Only an empty status collection leaves nothing selected; OK is then disabled, so the
            // cast in GetEvent always finds an IDStatus.
            buttonOK.Enabled = comboBoxStatus.SelectedItem != null;
            textBoxChangeDescription.Text = ev.ChangeDescription;
            // Below version 18 the box still shows the stored text but cannot be edited, and
            // GetEvent leaves the event's description as it was.
            textBoxChangeDescription.Enabled = dbVersion >= 18;
        }

        private void GetEvent(IDEvent ev, int dbVersion)
        {
            ev.EventDateTime = dateTimePickerEvent.Value;
            ev.IdStatus = (comboBoxStatus.SelectedItem as IDStatus).Id;
            if (dbVersion >= 18)
            {
                ev.ChangeDescription = textBoxChangeDescription.Text;
            }
        }

        private void InitializeComponent()
        {
            this.labelDateTime = new Label();
            this.dateTimePickerEvent = new DateTimePicker();
            this.labelStatus = new Label();
            this.comboBoxStatus = new ComboBox();
            this.labelChangeDescription = new Label();
            this.textBoxChangeDescription = new TextBox();
            this.listViewHistory = new ListView();
            this.columnHeaderTime = new ColumnHeader();
            this.columnHeaderStatus = new ColumnHeader();
            this.columnHeaderChanged = new ColumnHeader();
            this.columnHeaderChangedBy = new ColumnHeader();
            this.columnHeaderDescription = new ColumnHeader();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelDateTime
            // 
            this.labelDateTime.AutoSize = true;
            this.labelDateTime.Location = new Point(12, 15);
            this.labelDateTime.Name = "labelDateTime";
            this.labelDateTime.Text = "Čas:";
            // 
            // dateTimePickerEvent
            // 
            this.dateTimePickerEvent.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            this.dateTimePickerEvent.Format = DateTimePickerFormat.Custom;
            this.dateTimePickerEvent.Location = new Point(100, 12);
            this.dateTimePickerEvent.Name = "dateTimePickerEvent";
            this.dateTimePickerEvent.ShowUpDown = true;
            this.dateTimePickerEvent.Size = new Size(160, 20);
            this.dateTimePickerEvent.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new Point(12, 41);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "Stav:";
            // 
            // comboBoxStatus
            // 
            this.comboBoxStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStatus.Location = new Point(100, 38);
            this.comboBoxStatus.Name = "comboBoxStatus";
            this.comboBoxStatus.Size = new Size(260, 21);
            this.comboBoxStatus.TabIndex = 1;
            // 
            // labelChangeDescription
            // 
            this.labelChangeDescription.AutoSize = true;
            this.labelChangeDescription.Location = new Point(12, 68);
            this.labelChangeDescription.Name = "labelChangeDescription";
            this.labelChangeDescription.Text = "Popis změny:";
            // 
            // textBoxChangeDescription
            // 
            this.textBoxChangeDescription.Location = new Point(100, 65);
            this.textBoxChangeDescription.Name = "textBoxChangeDescription";
            this.textBoxChangeDescription.Size = new Size(260, 20);
            this.textBoxChangeDescription.TabIndex = 2;
            // 
            // listViewHistory
            // 
            this.listViewHistory.Columns.AddRange(new ColumnHeader[] {
                this.columnHeaderTime,
                this.columnHeaderStatus,
                this.columnHeaderChanged,
                this.columnHeaderChangedBy,
                this.columnHeaderDescription});
            this.listViewHistory.FullRowSelect = true;
            this.listViewHistory.Location = new Point(12, 95);
            this.listViewHistory.Name = "listViewHistory";
            this.listViewHistory.Size = new Size(348, 120);
            this.listViewHistory.TabIndex = 3;
            this.listViewHistory.UseCompatibleStateImageBehavior = false;
            this.listViewHistory.View = View.Details;
            this.columnHeaderTime.Text = "Čas";
            this.columnHeaderTime.Width = 110;
            this.columnHeaderStatus.Text = "Stav";
            this.columnHeaderStatus.Width = 80;
            this.columnHeaderChanged.Text = "Změněno";
            this.columnHeaderChanged.Width = 110;
            this.columnHeaderChangedBy.Text = "Změnil";
            this.columnHeaderChangedBy.Width = 80;
            this.columnHeaderDescription.Text = "Popis změny";
            this.columnHeaderDescription.Width = 100;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(204, 225);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 4;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(285, 225);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            // 
            // EditIDEventDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(372, 260);
            this.Controls.Add(this.labelDateTime);
            this.Controls.Add(this.dateTimePickerEvent);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.comboBoxStatus);
            this.Controls.Add(this.labelChangeDescription);
            this.Controls.Add(this.textBoxChangeDescription);
            this.Controls.Add(this.listViewHistory);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditIDEventDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Událost";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
