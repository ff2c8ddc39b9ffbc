/*
 * Builds in code a fixed-size window that lists one ArchiveEvent as label/value rows in a
 * header-less ListView. First and Last hold no state of their own: they are stored only as the
 * disabled state of the Previous and Next buttons. Assigning CurrentEvent redraws the rows at
 * once, and LoadStrings redraws them too, so the labels follow the current text of rsFields. With
 * a null event the list stays empty.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    /// <summary>
    /// Shows one archive event. Previous and Next ask the caller for the neighbour row, which
    /// then sets CurrentEvent, First and Last again.
    /// </summary>
    public class EventDetailsDlg : Form, ITranslatable
    {
        [Translatable]
        private static string rsCaption = "Event detail";
        /// <summary>
        /// Nine labels separated by '|', in the same order as the nine values ShowEvent builds, so
        /// a translation has to keep that order.
        /// </summary>
        [Translatable]
        private static string rsFields = "Date|Time|System|Module|Event|Cause|User|ID|Note";

        private readonly IDDatabase _database;
        private ArchiveEvent _currentEvent;
        private ListView listViewDetails;
        private Button buttonPrevious;
        private Button buttonNext;
        private Button buttonClose;

        public event EventHandler PreviousEvent;
        public event EventHandler NextEvent;

        public EventDetailsDlg(IDDatabase database, Form owner)
        {
            _database = database;
            Owner = owner;
            // Two unnamed columns of 120 + 300 = 420 pixels fit inside the 432-pixel client width;
            // with the header hidden only the label and value show.
            listViewDetails = new ListView { Dock = DockStyle.Top, Height = 220, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None, Name = "listViewDetails" };
            listViewDetails.Columns.Add(string.Empty, 120);
            listViewDetails.Columns.Add(string.Empty, 300);
            buttonPrevious = new Button { Location = new Point(12, 232), Name = "buttonPrevious" };
            buttonNext = new Button { Location = new Point(93, 232), Name = "buttonNext" };
            // Close ends the dialog through DialogResult.Cancel, the same result Esc gives through
            // CancelButton.
            buttonClose = new Button { Location = new Point(345, 232), Name = "buttonClose", DialogResult = DialogResult.Cancel };
            // With no subscriber a click does nothing; the dialog never changes CurrentEvent by
            // itself.
            buttonPrevious.Click += (s, e) => PreviousEvent?.Invoke(this, EventArgs.Empty);
            buttonNext.Click += (s, e) => NextEvent?.Invoke(this, EventArgs.Empty);
            Controls.AddRange(new Control[] { listViewDetails, buttonPrevious, buttonNext, buttonClose });
            CancelButton = buttonClose;
            ClientSize = new Size(432, 267);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            LoadStrings();
        }

        public string LastImageDir { get; set; } = string.Empty;

        /// <summary>
        /// First = true disables Previous; reading it back gives the button's current state,
        /// whoever set it.
        /// </summary>
        public bool First
        {
            get { return !buttonPrevious.Enabled; }
            set { buttonPrevious.Enabled = !value; }
        }

        public bool Last
        {
            get { return !buttonNext.Enabled; }
            set { buttonNext.Enabled = !value; }
        }

        public ArchiveEvent CurrentEvent
        {
            get { return _currentEvent; }
            set
            {
                _currentEvent = value;
                ShowEvent();
            }
        }

        private void ShowEvent()
        {
            listViewDetails.Items.Clear();
            if (_currentEvent == null)
                return;
            // Splitting on every call picks up the current text. If it has fewer pieces, say
            // "Date|Time", rows from the third on get an empty label; extra pieces are ignored.
            string[] names = rsFields.Split('|');
            string[] values = { _currentEvent.DateText, _currentEvent.TimeText, _currentEvent.ControllerString, _currentEvent.ModuleString,
                _currentEvent.EventString, _currentEvent.CauseString, _currentEvent.PersonText, _currentEvent.CardText, _currentEvent.Note };
            for (int i = 0; i < values.Length; i++)
                listViewDetails.Items.Add(new ListViewItem(new[] { i < names.Length ? names[i] : string.Empty, values[i] }));
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            Text = rsCaption;
            buttonPrevious.Text = DiaText.PREVIOUS;
            buttonNext.Text = DiaText.NEXT;
            buttonClose.Text = DiaText.CLOSE;
            // Rebuilds the rows with the new labels; when called from the constructor the event is
            // still null, so this only clears the list.
            ShowEvent();
        }
    }
}
