/*
 * Builds the credit dialogs as one base form plus five thin subclasses. The base constructor lays
 * out fixed-position labels, a hidden amount field, a note box and OK/Cancel, then loads the
 * captions. Each subclass constructor runs after that: it sets the window caption and may switch
 * the second row to an operation or reveal the amount. Each subclass's static Edit creates the
 * dialog, fills the user and balance texts, and passes the base Edit a closure that reads the note
 * (and amount) and calls one database save method. The base Edit shows the dialog modally and runs
 * that closure only when the dialog closes with OK.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Database;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    /// <summary>
    /// The plain form of the credit dialogs: the user (or operation) and the balance the caller
    /// hands in, an amount where one is asked for, and a note. OK saves through Save.
    /// </summary>
    public class crKreditDlg : Form, ITranslatable
    {
        /// <summary>
        /// Translatable captions. LoadStrings copies them onto the labels, so each label shows what
        /// these fields hold at the moment LoadStrings runs.
        /// </summary>
        [Translatable]
        private static string rsUser = "User:";
        [Translatable]
        private static string rsBalance = "Credit:";
        [Translatable]
        private static string rsOperation = "Operation:";
        [Translatable]
        private static string rsAmount = "Amount:";
        [Translatable]
        private static string rsNote = "Note:";

        /// <summary>
        /// These controls are protected so the subclasses' static Edit methods can read the note
        /// and amount on the dialog instance after it closes.
        /// </summary>
        protected Label labelUser;
        protected Label labelUserValue;
        protected Label labelBalance;
        protected Label labelBalanceValue;
        protected Label labelAmount;
        protected NumericUpDown numericUpDownAmount;
        protected Label labelNote;
        protected TextBox textBoxNote;
        private Button buttonOK;
        private Button buttonCancel;

        public crKreditDlg()
        {
            labelUser = new Label { Location = new Point(12, 15), AutoSize = true, Name = "labelUser" };
            labelUserValue = new Label { Location = new Point(100, 15), AutoSize = true, Name = "labelUserValue" };
            labelBalance = new Label { Location = new Point(12, 40), AutoSize = true, Name = "labelBalance" };
            labelBalanceValue = new Label { Location = new Point(100, 40), AutoSize = true, Name = "labelBalanceValue" };
            // The amount row starts hidden; only dialogs that call ShowAmount display it.
            labelAmount = new Label { Location = new Point(12, 67), AutoSize = true, Name = "labelAmount", Visible = false };
            // The amount is bounded to 1..1,000,000, so casting its Value to int in the sell
            // dialog cannot overflow.
            numericUpDownAmount = new NumericUpDown { Location = new Point(100, 65), Width = 100, Minimum = 1, Maximum = 1000000, Name = "numericUpDownAmount", Visible = false };
            labelNote = new Label { Location = new Point(12, 95), AutoSize = true, Name = "labelNote" };
            textBoxNote = new TextBox { Location = new Point(100, 92), Width = 260, MaxLength = 255, Name = "textBoxNote" };
            // A button with a DialogResult closes the modal dialog with that result without any
            // Click handler; AcceptButton and CancelButton tie Enter and Escape to these two
            // buttons.
            buttonOK = new Button { Location = new Point(204, 125), Name = "buttonOK", DialogResult = DialogResult.OK };
            buttonCancel = new Button { Location = new Point(285, 125), Name = "buttonCancel", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { labelUser, labelUserValue, labelBalance, labelBalanceValue, labelAmount, numericUpDownAmount, labelNote, textBoxNote, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(372, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // This runs before any subclass constructor body, so ShowOperation, called later,
            // replaces the balance caption set here.
            LoadStrings();
        }

        /// <summary>Shows the dialog; on OK saves through save and returns what it returns.</summary>
        protected bool Edit(string userText, string balanceText, Func<bool> save)
        {
            labelUserValue.Text = userText;
            labelBalanceValue.Text = balanceText;
            // The && short-circuits: save runs only after OK, and the result is true only if save
            // also succeeds. On Cancel nothing is saved and false is returned; a failed save also
            // returns false, with the dialog already closed.
            return ShowDialog() == DialogResult.OK && save();
        }

        /// <summary>Shows an operation in place of the balance.</summary>
        protected void ShowOperation()
        {
            // Must run after LoadStrings, which sets this same label to the balance caption.
            labelBalance.Text = rsOperation;
        }

        protected void ShowAmount()
        {
            labelAmount.Visible = numericUpDownAmount.Visible = true;
        }

        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // OK and Cancel are dropped from the translation names because LoadStrings sets their
            // captions from DiaText.
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            labelUser.Text = rsUser;
            labelBalance.Text = rsBalance;
            labelAmount.Text = rsAmount;
            labelNote.Text = rsNote;
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
        }
    }

    /// <summary>Cancels (reverses) one credit operation.</summary>
    public class crKreditStornoDlg : crKreditDlg
    {
        [Translatable]
        private static string rsCaption = "Cancel credit operation";

        public crKreditStornoDlg()
        {
            Text = rsCaption;
            ShowOperation();
        }

        /// <summary>change is the amount the cancel books (the negated original change).</summary>
        public static bool Edit(IDDatabase database, string userText, int idPerson, int balance, long idOperation, string operationText, int change)
        {
            // The second row shows the operation with the balance before and after the cancel:
            // operation text T, balance 100 and change -30 give "T [100 → 70]". The save uses only
            // the operation id and the note.
            using (var dialog = new crKreditStornoDlg())
                return dialog.Edit(userText, string.Format("{0} [{1} → {2}]", operationText, balance, balance + change), () => database.CRSaveKreditCancel(idOperation, dialog.textBoxNote.Text));
        }
    }

    /// <summary>Sells credit to a user.</summary>
    public class crKreditZmenaDlg : crKreditDlg
    {
        [Translatable]
        private static string rsCaption = "Sell credit";

        public crKreditZmenaDlg()
        {
            Text = rsCaption;
            ShowAmount();
        }

        public static bool Edit(IDDatabase database, string userText, int idPerson, int balance)
        {
            // The closure reads the amount and note after ShowDialog returns; the form is disposed
            // only when the using block ends, so its controls still hold the entered values.
            using (var dialog = new crKreditZmenaDlg())
                return dialog.Edit(userText, balance.ToString(), () => database.CRSaveKreditChange((int)dialog.numericUpDownAmount.Value, idPerson, dialog.textBoxNote.Text));
        }
    }

    /// <summary>Locks a user's credit.</summary>
    public class crKreditZamekDlg : crKreditDlg
    {
        [Translatable]
        private static string rsCaption = "Lock credit";

        public crKreditZamekDlg()
        {
            Text = rsCaption;
        }

        public static bool Edit(IDDatabase database, string userText, int idPerson, int balance)
        {
            // The lock and use dialogs show only the balance and save just the person and the
            // note.
            using (var dialog = new crKreditZamekDlg())
                return dialog.Edit(userText, balance.ToString(), () => database.CRSaveKreditLock(idPerson, dialog.textBoxNote.Text));
        }
    }

    /// <summary>Records a use of a user's credit.</summary>
    public class crKreditUseDlg : crKreditDlg
    {
        [Translatable]
        private static string rsCaption = "Use credit";

        public crKreditUseDlg()
        {
            Text = rsCaption;
        }

        public static bool Edit(IDDatabase database, string userText, int idPerson, int balance)
        {
            using (var dialog = new crKreditUseDlg())
                return dialog.Edit(userText, balance.ToString(), () => database.CRSaveKreditUse(idPerson, dialog.textBoxNote.Text));
        }
    }

    /// <summary>Changes the note of one credit operation.</summary>
    public class crKreditChangeNoteDlg : crKreditDlg
    {
        [Translatable]
        private static string rsCaption = "Change note";

        public crKreditChangeNoteDlg()
        {
            Text = rsCaption;
            ShowOperation();
        }

        public static bool Edit(IDDatabase database, long idOperation, string userText, string operationText, string note)
        {
            using (var dialog = new crKreditChangeNoteDlg())
            {
                // The current note is prefilled so the user edits it rather than retyping it.
                dialog.textBoxNote.Text = note;
                // The closure returns true after the call, so OK always makes Edit return true
                // unless the call throws.
                return dialog.Edit(userText, operationText, () => { database.ChangeCROperationNote(idOperation, dialog.textBoxNote.Text); return true; });
            }
        }
    }
}
