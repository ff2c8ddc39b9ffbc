/*
 * Drives a modal dialog for editing a personal document's number, type, issuing state and names,
 * filled either by the caller or by a scan from a microreader client. The static Edit method
 * builds the dialog, hooks the reader's scan event and opens the reader if needed. It loads the
 * type and state lists from the database, preselects the document's values and copies the fields
 * back only when the dialog ends with OK. buttonOK_Click validates and uppercases the inputs and
 * can add unknown states or types to the database. The last accepted state and type are stored in
 * the form's configuration section between uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using VallaFen.Database;
using VallaFen.Core;
using System.Diagnostics;
using System.Collections.Specialized;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;
using MicroreaderClient = VallaFen.Utils.MicroreaderClient;
using System.Globalization;

namespace SelriVex.Dialogs
{
    public partial class EditPersonalDocumentDialog : Form, ITranslatable
    {
        #region translatable strings

        /// <summary>
        /// Each Translatable field is a default text that TranslationManager can replace; in the
        /// two question texts, {0} receives whatever is typed in the combo box.
        /// </summary>
        [Translatable]
        static string rsUnknownIssuingState = "\"{0}\" is unknown issuing state code. Do you want to add new one?";
        [Translatable]
        static string rsUnknownDocumentType = "\"{0}\" is unknown document type. Do you want to add new one?";
        [Translatable]
        static string rsDocumentNumberCannotBeBlank = "Document number cannot be blank.";
        [Translatable]
        static string rsDocumentNumberInvalid = "Invalid document number.\r\nValid format: alphanumeric characters only.";
        [Translatable]
        static string rsDocumentFirstNameCannotBeBlank = "First name cannot be blank.";
        [Translatable]
        static string rsDocumentFirstNameInvalid = "Invalid first name.\r\nValid format: letters with spaces only.";
        [Translatable]
        static string rsDocumentLastNameCannotBeBlank = "Last name cannot be blank.";
        [Translatable]
        static string rsDocumentLastNameInvalid = "Invalid last name.\r\nValid format: letters only.";
        [Translatable]
        static string rsInvalidOCRDataRead = "Invalid OCR data read";
        #endregion

        /// <summary>
        /// Stays null until Edit assigns it just before ShowDialog; buttonOK_Click needs it to look
        /// up and save new states and types, so the dialog only works when shown through Edit.
        /// </summary>
        IDDatabase _database = null;
        /// <summary>
        /// Set only by a scan with no '*' in any field; Edit copies only its subtype back, because
        /// the other scanned values reach the document through the controls.
        /// </summary>
        private PersonalDocument _ocr = null;
        /// <summary>
        /// Changes only after OK is accepted; it is read in the Load handler and written in
        /// FormClosing, so it carries over between uses of the dialog.
        /// </summary>
        string _lastPersonalDocumentIssuingState = string.Empty;
        /// <summary>
        /// Holds a one-character type code as a string; Edit applies it only when its length is
        /// exactly 1, so an empty or longer saved value is ignored.
        /// </summary>
        string _lastPersonalDocumentType = "I";

        public EditPersonalDocumentDialog(Form owner)
        {
            // Must run before LoadStrings, which overwrites texts of the controls created here.
            InitializeComponent();

            this.Owner = owner;

            LoadStrings();

            // Case-insensitive match on the UI language; a value saved in the configuration later
            // replaces this default when the Load handler runs.
            if (string.Compare(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, "cs", true) == 0)
            {
                _lastPersonalDocumentIssuingState = "CZE";
            }
        }

        /// <summary>
        /// Returns the translatable control names, minus the three buttons.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection names = TranslationManager.GetNames(this);
            // The button texts come from the shared DiaText strings in LoadStrings, so they are
            // kept out of this dialog's own translation set.
            names.Remove(buttonOK.Name);
            names.Remove(buttonCancel.Name);
            names.Remove(buttonHelp.Name);

            return names;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            buttonOK.Text = DiaText.OK;
            buttonCancel.Text = DiaText.CANCEL;
            buttonHelp.Text = DiaText.HELP;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                string sTargetPath = "file://";
                sTargetPath += Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                sTargetPath += Path.DirectorySeparatorChar;
                sTargetPath += DiaText.UsersGuideFileName;
                Process.Start(sTargetPath);
            }
            catch
            {
                // Any failure, such as a missing file or no program for the URL, ends in a warning
                // instead of an exception.
                ExtendedMessageBox.Warning(DiaText.CannotOpenHelpFile, this);
            }
        }

        /// <summary>
        /// Alt+T while the OK button has focus starts translating this form.
        /// </summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        /// <summary>
        /// Fills the controls from one scanned document and keeps a copy in _ocr for the subtype.
        /// </summary>
        void microreaderClient_OnPersonalDocument(object sender, RALLARIO.PersonalDocuments.PersonalDocument document)
        {
            // The reader may raise the event on another thread; Invoke runs this same method again
            // on the UI thread and waits, and then this call returns without touching controls.
            if (InvokeRequired)
            {
                Invoke(new MicroreaderClient.OnPersonalDocumentEventHandler(microreaderClient_OnPersonalDocument),
                    new object[] { sender, document });
                return;
            }

            // A '*' in any scanned field counts as an invalid read, so nothing from the scan is
            // used.
            if (document.FirstName.Contains("*") ||
                document.LastName.Contains("*") ||
                document.IssuingState.Contains("*") ||
                document.DocumentSubTypeChar == '*' ||
                document.DocumentTypeChar == '*' ||
                document.DocumentNumber.Contains("*")
                )
            {
                ExtendedMessageBox.Warning(rsInvalidOCRDataRead, this);

                // Clears number, names and both selections so a partial earlier value cannot be
                // mixed with the failed scan.
                this.textBoxPersonalIdentificationNumber.Text = String.Empty;
                this.textBoxFirstName.Text = String.Empty;
                this.textBoxLastName.Text = String.Empty;
                this.comboBoxPersonalDocumentIssuingState.SelectedIndex = -1;
                this.comboBoxPersonalDocumentType.SelectedIndex = -1;
                return;
            }

            // A new object for each valid scan, so a subtype from an earlier scan is replaced.
            this._ocr = new PersonalDocument();

            this._ocr.MRZFirstName = document.FirstName;
            this._ocr.MRZLastName = document.LastName;
            this._ocr.MRZPersonalDocumentIssuingState = document.IssuingState;
            this._ocr.MRZPersonalDocumentSubType = document.DocumentSubTypeChar;
            this._ocr.MRZPersonalDocumentType = document.DocumentTypeChar;
            this._ocr.Number = document.DocumentNumber;

            this.textBoxPersonalIdentificationNumber.Text = document.DocumentNumber;

            // Matches the scanned type character against the list case-insensitively, so a scanned
            // 'i' selects a type 'I'.
            bool containsDocumentType = false;
            foreach (PersonalDocumentType type in (List<PersonalDocumentType>)this.comboBoxPersonalDocumentType.DataSource)
            {
                if (string.Compare(type.DocumentType.ToString(), document.DocumentTypeChar.ToString(), true) == 0)
                {
                    containsDocumentType = true;
                    this.comboBoxPersonalDocumentType.SelectedItem = type;
                    break;
                }
            }
            if (!containsDocumentType)
            {
                // With no match, the uppercased character is only shown as text and no item is
                // selected, which makes OK ask whether to add it as a new type.
                this.comboBoxPersonalDocumentType.Text = document.DocumentTypeChar.ToString().ToUpper();
            }

            bool containsPersonalDocumentIssuingState = false;
            // Same case-insensitive matching for the issuing state code.
            foreach (PersonalDocumentIssuingState state in (List<PersonalDocumentIssuingState>)this.comboBoxPersonalDocumentIssuingState.DataSource)
            {
                if (string.Compare(state.StateCode, this._ocr.MRZPersonalDocumentIssuingState, true) == 0)
                {
                    containsPersonalDocumentIssuingState = true;
                    this.comboBoxPersonalDocumentIssuingState.SelectedItem = state;
                    break;
                }
            }
            if (!containsPersonalDocumentIssuingState)
            {
                // An unknown code is shown uppercased with no selection, so OK will offer to add
                // it.
                this.comboBoxPersonalDocumentIssuingState.Text = this._ocr.MRZPersonalDocumentIssuingState.ToUpper();
            }

            this.textBoxFirstName.Text = this._ocr.MRZFirstName;
            this.textBoxLastName.Text = this._ocr.MRZLastName;
        }

        /// <summary>
        /// Edits a fresh document and returns it, or null when the dialog is cancelled or an error
        /// is shown.
        /// </summary>
        public static PersonalDocument New(IDDatabase database, MicroreaderClient microreaderClient, Form owner)
        {
            PersonalDocument personalDocument = new PersonalDocument();
            if (Edit(database, microreaderClient, personalDocument, owner)) return personalDocument;
            return null;
        }

        /// <summary>
        /// Returns true only when the user confirms with OK and the values were copied into
        /// personalDocument; on false the document may still hold defaults set here for a missing
        /// issuing state or type.
        /// </summary>
        public static bool Edit(IDDatabase database, MicroreaderClient microreaderClient, PersonalDocument personalDocument, Form owner)
        {
            bool success = false;
            // Stays true when this call opened the reader, so only a connection opened here is
            // closed at the end.
            bool ownMicroreaderClient = true;

            var dlg = new EditPersonalDocumentDialog(owner);

            if (microreaderClient != null)
            {
                // Routes scans to this dialog instance; the handler is removed again after the
                // dialog closes, whatever the result.
                microreaderClient.OnPersonalDocument += new MicroreaderClient.OnPersonalDocumentEventHandler(dlg.microreaderClient_OnPersonalDocument);
                try
                {
                    // An already connected reader is used as is; errors while opening are
                    // swallowed, so the dialog still opens for manual entry.
                    if (microreaderClient.ServerConnected) { ownMicroreaderClient = false; }
                    else { microreaderClient.Open(); }
                }
                catch { }

            }
            try
            {
                // Wait cursor covers the database loads below until the dialog is about to show.
                Cursor.Current = Cursors.WaitCursor;

                // Called directly so the saved last-used state and type are in the fields before
                // the defaults below are applied; the Load event reads the same values again when
                // the form is shown.
                dlg.EditPersonalDocumentDialog_Load(dlg, EventArgs.Empty);
                // A document with an empty issuing state gets the last used one, e.g. "CZE" under
                // a Czech UI with nothing saved.
                if (personalDocument.MRZPersonalDocumentIssuingState == string.Empty)
                {
                    personalDocument.MRZPersonalDocumentIssuingState = dlg._lastPersonalDocumentIssuingState;
                }
                // A blank ' ' type is treated as unset; with the default "I" it becomes 'I'.
                if (personalDocument.MRZPersonalDocumentType == ' ' && dlg._lastPersonalDocumentType.Length == 1)
                {
                    personalDocument.MRZPersonalDocumentType = dlg._lastPersonalDocumentType[0];
                }

                // The list has to be bound before the loop below, which reads it back through
                // DataSource.
                dlg.comboBoxPersonalDocumentType.DataSource = database.GetPersonalDocumentTypes(false);
                dlg.textBoxPersonalIdentificationNumber.Text = personalDocument.Number;
                dlg.textBoxFirstName.Text = personalDocument.MRZFirstName;
                dlg.textBoxLastName.Text = personalDocument.MRZLastName;

                foreach (PersonalDocumentType pdt in (List<PersonalDocumentType>)dlg.comboBoxPersonalDocumentType.DataSource)
                {
                    if (string.Compare(personalDocument.MRZPersonalDocumentType.ToString(), pdt.DocumentType.ToString(), true) == 0)
                    {
                        dlg.comboBoxPersonalDocumentType.SelectedItem = pdt;
                        break;
                    }
                }
                // No matching type leaves the raw character as text, so OK will ask about adding
                // it.
                if (dlg.comboBoxPersonalDocumentType.SelectedItem == null)
                {
                    dlg.comboBoxPersonalDocumentType.Text = personalDocument.MRZPersonalDocumentType.ToString();
                }

                // States are bound after the defaults above, so a filled-in default code can be
                // found in the list.
                dlg.comboBoxPersonalDocumentIssuingState.DataSource = database.GetPersonalDocumentIssuingStates(false);

                foreach (PersonalDocumentIssuingState iis in (List<PersonalDocumentIssuingState>)dlg.comboBoxPersonalDocumentIssuingState.DataSource)
                {
                    if (string.Compare(iis.StateCode, personalDocument.MRZPersonalDocumentIssuingState, true) == 0)
                    {
                        dlg.comboBoxPersonalDocumentIssuingState.SelectedItem = iis;
                        break;
                    }
                }

                if (dlg.comboBoxPersonalDocumentIssuingState.SelectedItem == null)
                {
                    dlg.comboBoxPersonalDocumentIssuingState.Text = personalDocument.MRZPersonalDocumentIssuingState;
                }

                // Set last, just before showing, because only buttonOK_Click uses it.
                dlg._database = database;

                Cursor.Current = Cursors.Default;

                // OK only closes the dialog when buttonOK_Click leaves DialogResult as OK; each
                // failed check sets None, which keeps the dialog open.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    personalDocument.Number = dlg.textBoxPersonalIdentificationNumber.Text;
                    // Only the first character of the combo text is kept as the type code.
                    personalDocument.MRZPersonalDocumentType = dlg.comboBoxPersonalDocumentType.Text[0];
                    // The OK handler returns before accepting when no state is selected, so a
                    // state item is selected here.
                    personalDocument.MRZPersonalDocumentIssuingState = ((PersonalDocumentIssuingState)dlg.comboBoxPersonalDocumentIssuingState.SelectedItem).StateCode;
                    personalDocument.MRZFirstName = dlg.textBoxFirstName.Text;
                    personalDocument.MRZLastName = dlg.textBoxLastName.Text;

                    // The subtype changes only after a valid scan; manual edits keep the
                    // document's earlier subtype.
                    if (dlg._ocr != null) personalDocument.MRZPersonalDocumentSubType = dlg._ocr.MRZPersonalDocumentSubType;

                    success = true;
                }
            }
            catch (Exception fx)
            {
                // Errors from loading lists or copying values are shown to the user and reported
                // as false instead of being thrown.
                ExtendedMessageBox.Exception(fx, owner);
                success = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (microreaderClient != null)
            {
                // Unsubscribes whether the dialog succeeded or failed, so later scans no longer
                // reach this closed dialog.
                microreaderClient.OnPersonalDocument -= dlg.microreaderClient_OnPersonalDocument;

                try
                {
                    // Closes only a connection this call opened; close errors are ignored.
                    if (ownMicroreaderClient) { microreaderClient.Close(); }
                }
                catch { }
            }

            return success;
        }

        /// <summary>
        /// Checks in a fixed order: number, first name, last name, issuing state, type. The first
        /// failure warns, sets DialogResult to None so the button's OK does not close the form,
        /// focuses the field and returns.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Allows only A–Z and spaces after uppercasing, so "jan novak" passes as "JAN NOVAK"
            // while "o'neil" fails on the apostrophe.
            string nameRegex = @"^[A-Z ]+$"; /* letters with spaces */
            // Allows only A–Z and 0–9, so "ab 123" fails on the space and "ab123" passes as
            // "AB123".
            string personalIdentificationNumberRegex = @"^[A-Z0-9]+$"; /* alphanumeric characters */

            Exception fx = null;

            if (string.IsNullOrEmpty(this.textBoxPersonalIdentificationNumber.Text))
            {
                ExtendedMessageBox.Warning(rsDocumentNumberCannotBeBlank, this);
                this.DialogResult = DialogResult.None;
                this.textBoxPersonalIdentificationNumber.Select();
                return;
            }
            else
            {
                // Uppercasing first lets lower-case input pass and leaves the stored value
                // uppercase in the text box.
                this.textBoxPersonalIdentificationNumber.Text = this.textBoxPersonalIdentificationNumber.Text.ToUpper();

                // check on valid format
                System.Text.RegularExpressions.Regex personalIdentificationNumberInRegex = new System.Text.RegularExpressions.Regex(personalIdentificationNumberRegex);
                if (!personalIdentificationNumberInRegex.IsMatch(this.textBoxPersonalIdentificationNumber.Text))
                {
                    ExtendedMessageBox.Warning(rsDocumentNumberInvalid, this);
                    this.DialogResult = DialogResult.None;
                    this.textBoxPersonalIdentificationNumber.Select();
                    return;
                }
            }

            // Empty first name stops here before the format check.
            if (string.IsNullOrEmpty(this.textBoxFirstName.Text))
            {
                ExtendedMessageBox.Warning(rsDocumentFirstNameCannotBeBlank, this);
                    this.DialogResult = DialogResult.None;
                this.textBoxFirstName.Select();
                return;
            }
            else
            {
                // Uppercased in place, like the number, before the same letters-and-spaces pattern
                // is applied.
                this.textBoxFirstName.Text = this.textBoxFirstName.Text.ToUpper();

                // check on valid name
                System.Text.RegularExpressions.Regex firstNameInRegex = new System.Text.RegularExpressions.Regex(nameRegex);
                if (!firstNameInRegex.IsMatch(this.textBoxFirstName.Text))
                {
                    ExtendedMessageBox.Warning(rsDocumentFirstNameInvalid, this);
                    this.DialogResult = DialogResult.None;
                    this.textBoxFirstName.Select();
                    return;
                }
            }
            // Last name uses the same steps and pattern as the first name.
            if (string.IsNullOrEmpty(this.textBoxLastName.Text))
            {
                ExtendedMessageBox.Warning(rsDocumentLastNameCannotBeBlank, this);
                this.DialogResult = DialogResult.None;
                this.textBoxLastName.Select();
                return;
            }
            else
            {
                this.textBoxLastName.Text = this.textBoxLastName.Text.ToUpper();

                // check on valid name
                System.Text.RegularExpressions.Regex nameInRegex = new System.Text.RegularExpressions.Regex(nameRegex);
                if (!nameInRegex.IsMatch(this.textBoxLastName.Text))
                {
                    ExtendedMessageBox.Warning(rsDocumentLastNameInvalid, this);
                    this.DialogResult = DialogResult.None;
                    this.textBoxLastName.Select();
                    return;
                }
            }

            // check on known issuing state code
            if (this.comboBoxPersonalDocumentIssuingState.SelectedItem == null)
            {
                // No selected item means the typed text matches no known state; the user is asked
                // whether to add it, and No keeps the dialog open on the state field.
                if (ExtendedMessageBox.Question(string.Format(rsUnknownIssuingState, this.comboBoxPersonalDocumentIssuingState.Text), this) == DialogResult.Yes)
                {
                    // The new state's code is the typed text uppercased; its other values start
                    // empty or zero for the sub-dialog to fill.
                    PersonalDocumentIssuingState personalDocumentIssuingState = new PersonalDocumentIssuingState(this.comboBoxPersonalDocumentIssuingState.Text.ToUpper(), string.Empty, 0);

                   
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        _database.GetPersonalDocumentIssuingStates(false);
                    }
                    catch (Exception x)
                    {
                        fx = x;
                        ExtendedMessageBox.Exception(x, this);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }

                    // A database error while loading states stops here and keeps the dialog open.
                    if (fx != null)
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // The sub-dialog gets the new state and the current list; only when it returns
                    // true is the state saved.
                    if (EditPersonalDocumentIssuingState.Edit(personalDocumentIssuingState,
                            _database.GetPersonalDocumentIssuingStates(false)))
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // After saving, the list is reloaded and the new state is found again
                            // by exact code, which is already uppercase, so the new item becomes
                            // the selection.
                            _database.Save(personalDocumentIssuingState);

                            this.comboBoxPersonalDocumentIssuingState.DataSource = _database.GetPersonalDocumentIssuingStates(false);

                            foreach (PersonalDocumentIssuingState item in this.comboBoxPersonalDocumentIssuingState.Items)
                            {
                                if (item.StateCode == personalDocumentIssuingState.StateCode)
                                {
                                    this.comboBoxPersonalDocumentIssuingState.SelectedItem = item;
                                    break;
                                }
                            }
                        }
                        catch (Exception x)
                        {
                            // Save or reload errors are kept in fx so the check after this block
                            // keeps the dialog open.
                            fx = x;
                            ExtendedMessageBox.Exception(x, this);
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    else
                    {
                        // Declining in the sub-dialog returns focus to the state combo and stays
                        // open.
                        this.comboBoxPersonalDocumentIssuingState.Select();
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
                else
                {
                    this.comboBoxPersonalDocumentIssuingState.Select();
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // Stops before the type checks when adding a state failed.
            if (fx != null)
            {
                DialogResult = DialogResult.None;
                return;
            }

            if (this.comboBoxPersonalDocumentType.SelectedItem == null)
            {
                // Same flow as for states: an unselected type text prompts to add it, and No keeps
                // the dialog open.
                if (ExtendedMessageBox.Question(string.Format(rsUnknownDocumentType, this.comboBoxPersonalDocumentType.Text), this) == DialogResult.Yes)
                {
                    PersonalDocumentType personalDocumentType;
                    List<PersonalDocumentType> personalDocumentTypes = new List<PersonalDocumentType>();

                  
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The current list is loaded first so it can be passed to the type
                        // sub-dialog.
                        personalDocumentTypes = _database.GetPersonalDocumentTypes(false);
                    }
                    catch (Exception x)
                    {
                        fx = x;
                        ExtendedMessageBox.Exception(x, this);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }

                    if (fx != null)
                    {
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // Only the first character of the typed text, uppercased, becomes the type
                    // code: "pas" gives 'P'; empty text starts from a blank type.
                    if (this.comboBoxPersonalDocumentType.Text.Length > 0)
                    {
                        personalDocumentType = new PersonalDocumentType(this.comboBoxPersonalDocumentType.Text.ToUpper()[0], string.Empty, 0);
                    }
                    else
                    {
                        personalDocumentType = new PersonalDocumentType();
                    }

                    if (EditPersonalDocumentTypeDlg.Edit(personalDocumentType, personalDocumentTypes))
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;

                            // Saved, then the list is reloaded and the new item reselected by
                            // matching its code character.
                            _database.Save(personalDocumentType);

                            this.comboBoxPersonalDocumentType.DataSource = _database.GetPersonalDocumentTypes(false);

                            foreach (PersonalDocumentType item in this.comboBoxPersonalDocumentType.Items)
                            {
                                if (item.DocumentType == personalDocumentType.DocumentType)
                                {
                                    this.comboBoxPersonalDocumentType.SelectedItem = item;
                                    break;
                                }
                            }
                        }
                        catch (Exception x)
                        {
                            fx = x;
                            ExtendedMessageBox.Exception(x, this);
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                    else
                    {
                        // Declining the type sub-dialog keeps the dialog open without moving
                        // focus.
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
                else
                {
                    this.comboBoxPersonalDocumentType.Select();
                    DialogResult = DialogResult.None;
                    return;
                }
            }

            if (fx != null)
            {
                DialogResult = DialogResult.None;
                return;
            }

            // Reached only when both combos have a selection; these become the defaults that
            // FormClosing writes for the next use.
            this._lastPersonalDocumentIssuingState = ((PersonalDocumentIssuingState)this.comboBoxPersonalDocumentIssuingState.SelectedItem).StateCode;
            this._lastPersonalDocumentType = ((PersonalDocumentType)this.comboBoxPersonalDocumentType.SelectedItem).DocumentType.ToString();
        }

        /// <summary>
        /// Reads the two last-used values from this form's configuration section, keeping the
        /// current field value as default when a key is absent.
        /// </summary>
        private void EditPersonalDocumentDialog_Load(object sender, EventArgs e)
        {
            NameValueCollection section = ConfigurationXml.GetSection(this, this.Name);
            this._lastPersonalDocumentIssuingState = (string)ConfigurationXml.GetValue(section, "LastPersonalDocumentIssuingState", this._lastPersonalDocumentIssuingState);
            this._lastPersonalDocumentType = (string)ConfigurationXml.GetValue(section, "LastPersonalDocumentType", this._lastPersonalDocumentType);
        }

        /// <summary>
        /// Writes both values on every close, Cancel included, so they keep the last accepted OK or
        /// the values read at load.
        /// </summary>
        private void EditPersonalDocumentDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection section = new NameValueCollection();

            ConfigurationXml.SetValue(section, "LastPersonalDocumentIssuingState", this._lastPersonalDocumentIssuingState);
            ConfigurationXml.SetValue(section, "LastPersonalDocumentType", this._lastPersonalDocumentType);

            ConfigurationXml.SetSection(this, this.Name, section);
        }
    }
}
