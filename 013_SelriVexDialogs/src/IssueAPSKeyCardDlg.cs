/*
 * Runs a modal dialog that watches a card reader through a reader client and lets the user write,
 * verify or release the access data stored on the card placed on it. A worker thread repeatedly
 * asks the client for card status while _pollingPause is false. It also acts as a watchdog that
 * closes the dialog when no status answer arrives in time. Status and result events from the
 * client are marshalled to the UI thread. There they are compared with the card's database record
 * to choose the status icon, the instruction text and which of the three action buttons are
 * enabled. Each action button sets the client's UsedCard, UsedAction and UsedCommand, sends a
 * request and starts timerMifareAction. The matching result event then updates the database
 * record, or the timer tick reports that no answer came. The constructor registers the events and
 * starts the thread paused, Edit unpauses it before showing the form, and FormClosing unregisters
 * the events and stops the thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TFTranslations = RALLARIO.Winform.Translations;
using TFConfig = RALLARIO.Winform.Configuration;

namespace SelriVex.Dialogs
{
    /// <summary>
    /// Dialog form that also implements the translation interface, so its caption and the
    /// Translatable static strings below can be localised at run time.
    /// </summary>
    public class IssueAPSKeyCardDlg : Form, TFTranslations.ITranslatable
    {
        private const bool _useTestingPrivateData = false;
        private static readonly byte[] TestingKeyA = new byte[] { 1, 2, 3, 4, 5, 6 };
        private const byte TestingSector = 1;
        /// <summary>
        /// Database access used for every card, person and folder lookup and for saving card
        /// records; the constructor also loads the controller collection and system properties from
        /// it.
        /// </summary>
        private VallaFen.Database.IDDatabase _database;
        /// <summary>
        /// System properties loaded once in the constructor; they supply the four validity indices
        /// and the UseCardExpiration switch used when card data is generated.
        /// </summary>
        private VallaFen.Core.IDSystemProperties _systemProperties;
        private VallaFen.Core.IDControllerCollection _controllers;
        /// <summary>
        /// Milliseconds allowed for a write, verify or release request before timerMifareAction
        /// fires and reports a timeout; the constructor copies it into the timer's Interval.
        /// </summary>
        private int _mifareActionTimeout = 2000;
        private VallaFen.Utils.MicroreaderClient _microReader;
        /// <summary>
        /// Database Id of the registered card currently at the reader, or 0 when no usable card is
        /// there; all three action handlers refuse to run while it is 0.
        /// </summary>
        private int _idCardAtReader;
        /// <summary>
        /// Once true, later status events for a card that is still present skip the database lookup
        /// and redraw, so a final message stays visible; only a "no card" status resets it to
        /// false.
        /// </summary>
        private bool _cardOpsFinished;
        /// <summary>
        /// Watchdog limit in milliseconds between the first unanswered status request and the
        /// moment the worker loop gives up and closes the dialog.
        /// </summary>
        private int _mifareCardRequestTimeout = 1000;
        /// <summary>
        /// Time of the oldest status request that has not been answered yet; DateTime.MinValue
        /// means nothing is pending, and the worker loop sets it only when it holds that value.
        /// </summary>
        private DateTime _mifareCardRequestDateTime = DateTime.MinValue;
        /// <summary>
        /// Text read from the form's configuration section in LoadStrings and written back in
        /// FormClosing; it starts empty so a missing setting yields an empty string.
        /// </summary>
        private string _lastNewCardText = "";
        /// <summary>
        /// Starts true so the worker thread started by the constructor sends no requests until Edit
        /// sets the pause to false.
        /// </summary>
        private bool _pollingPauseValue = true;
        /// <summary>
        /// Gates the worker loop's status requests and its watchdog; setting it to true also clears
        /// the pending-request time, so time spent in a message box or waiting for a card operation
        /// never counts toward the watchdog limit.
        /// </summary>
        private bool _pollingPause
        {
            get
            {
                return _pollingPauseValue;
            }

            set
            {
                if (value)
                {
                    _mifareCardRequestDateTime = DateTime.MinValue;
                }
                _pollingPauseValue = value;
            }
        }
        /// <summary>
        /// True whenever no worker loop is running; Loop sets it to false on each pass and to true
        /// on exit, and ThreadClose polls it to know when the loop has ended.
        /// </summary>
        private bool _stopped = true;

        /// <summary>
        /// Close request that can be raised from the worker thread or from the UI thread; its only
        /// handler, attached in the constructor, moves the call to the UI thread before closing.
        /// </summary>
        private delegate void GoToCloseHandler();
        private event GoToCloseHandler GoToClose;

        #region Strings

        [TFTranslations.Translatable]
        static string rsIDMicroserverNotConnected = "Tuto funkci nelze použít bez funkčního připojení k programu ID Microserver.";
        [TFTranslations.Translatable]
        static string rsIDMicroserverNotContainingREM181USB = "Tuto funkci nelze použít, pokud připojený ID Microserver neobsluhuje čtečku REM181.USB.\r\nDialog bude ukončen.";
        
        [TFTranslations.Translatable]
        static string rsIncompatibleChip = "Čip není kompatibilní s APS Key";
        [TFTranslations.Translatable]
        static string rsChipDoesNotExist = "Načtený čip není uložen v databázi. Chcete jej do databáze vložit?";
        [TFTranslations.Translatable]
        static string rsChipDeleted = "Načtený čip byl smazán. Chcete jej obnovit jako čip APS Key?";
        [TFTranslations.Translatable]
        static string rsChipNotAPSKey = "Čip není uložen jako čip APS Key. Chcete jej opatřit tímto příznakem a používat jej v systému APS Key?";

        [TFTranslations.Translatable]
        static string rsInfoNotSavedAsAPSKeyChip = "Čip není uložen jako APS Key";
        [TFTranslations.Translatable]
        static string rsInfoPlaceChip = "Přiložte čip";
        [TFTranslations.Translatable]
        static string rsInfoNotSavedChip = "Čip není uložen v DB";
        [TFTranslations.Translatable]
        static string rsInfoDeletedChip = "Smazaný čip";
        [TFTranslations.Translatable]
        static string rsInfoIncompatibleChip = "Nekompatibilní čip";
        [TFTranslations.Translatable]
        static string rsInfoError = "Chyba";
        
        [TFTranslations.Translatable]
        static string rsInfoNoActionRequired = "Čip nevyžaduje žádnou akci";
        [TFTranslations.Translatable]
        static string rsInfoOneTimeChipToVerify = "Jednorázový čip, lze ověřit použitelnost";
        [TFTranslations.Translatable]
        static string rsInfoShouldBeReleased = "Čip vyžaduje uvolnění oprávnění";
        
        [TFTranslations.Translatable]
        static string rsInfoShouldBeWritten = "Čip vyžaduje zápis oprávnění";
        [TFTranslations.Translatable]
        static string rsInfoOneTimeChipToWrite = "Jednorázový čip vyžaduje zápis oprávnění pro další použití";
        
        [TFTranslations.Translatable]
        static string rsInfoOneTimeChipVerifyFail = "Použitý jednorázový čip, je třeba znovu zapsat data";

        [TFTranslations.Translatable]
        static string rsInfoVerifyActionOK = "Data na čipu jsou v pořádku.";
        [TFTranslations.Translatable]
        static string rsInfoOneTimeChipVerifyOK = "Jednorázový čip je připraven pro použití";
        [TFTranslations.Translatable]
        static string rsInfoVerifyActionFailed = "Neplatná data nebo se je nepodařilo vyčíst.";

        [TFTranslations.Translatable]
        static string rsInfoWriteActionFailed = "Nepodařilo se zapsat data na čip. Opakujte akci.";
        [TFTranslations.Translatable]
        static string rsInfoWriteActionOK = "Data zapsána.";
        [TFTranslations.Translatable]
        static string rsInfoChipReleased = "Čip uvolněn.";
        
        [TFTranslations.Translatable]
        static string rsWriteActionFailed = "Nepodařilo se zapsat data na čip. Opakujte akci.";
        [TFTranslations.Translatable]
        static string rsVerifyActionOK = "Data na čipu jsou v pořádku.";
        [TFTranslations.Translatable]
        static string rsVerifyActionFailed = "Data na čipu nejsou platná, nebo se čip nepodařilo vyčíst.";
        [TFTranslations.Translatable]
        static string rsWriteActionFailedInvalidKeyA = "Nepodařilo se zapsat data na čip. Klíč k přístupu do daného sektoru se liší od předpokládané hodnoty.";
        [TFTranslations.Translatable]
        static string rsVerifyActionFailedInvalidKeyA = "Nepodařilo se vyčíst data z čipu. Klíč k přístupu do daného sektoru se liší od předpokládané hodnoty.";
        [TFTranslations.Translatable]
        static string rsInfoWriteOrVerifyActionFailedInvalidKeyA = "Operace se nezdařila. Čip je zamčený neznámým klíčem.";
        [TFTranslations.Translatable]
        static string rsActionReallyRelease = "Chcete opravdu uvolnit kartu pro další použití?";

        /// <summary>
        /// Shown by the worker loop when the watchdog limit passes without a status answer, just
        /// before the dialog closes itself.
        /// </summary>
        [TFTranslations.Translatable]
        static string rsServerNotResponding = "ID Microserver neodpovídá na dotazy na Mifare kartu v poli. Program bude ukončen.";
        /// <summary>
        /// Shown by timerMifareAction_Tick when a write, verify or release request gets no result
        /// within _mifareActionTimeout.
        /// </summary>
        [TFTranslations.Translatable]
        static string rsResponseTimeoutMessage = "ID Microserver neodpověděl na poslední požadovanou akci s kartou Mifare. Opakujte akci.";
        #endregion Strings


        #region Not Translatable strings
        static string rsErrorAPSKeyDataCompare = "Inner program error when comparing APS Key data for current card in database. Contact technical support.";
        static string rsErrorGeneral = "General error. Contact technical support.";
        static string rsCardOperationNoCard = "Error - cannot perform card operation, selected card ID is 0.";
        static string rsResponseTypeHandlerNotImplemented = "Error - response type received from ID Microserver is not handled.";
        static string rsUnexpectedResponse = "Warning - unexpected response.";
        static string rsResponseTimeout = "Warning - response timeout.";
        #endregion Not Translatable strings

        #region Thread
        /// <summary>
        /// The worker thread running Loop; ThreadClose sets it to null after an abort.
        /// </summary>
        private System.Threading.Thread _thread = null;
        /// <summary>
        /// Stop request checked at the top of each pass of Loop; ThreadClose, the watchdog and a
        /// failed reader check set it.
        /// </summary>
        private bool _stop = false;
        /// <summary>
        /// Longest time in milliseconds ThreadClose waits for Loop to end by itself before it
        /// aborts the thread.
        /// </summary>
        private int _waitForThreadClose = 250;
        /// <summary>
        /// Pause between passes of Loop; with 200 ms and the 1000 ms watchdog, an unanswered
        /// request stamped at about 0 ms is first seen as overdue on the pass near 1200 ms.
        /// </summary>
        private int _loopDelay = 200;

        /// <summary>
        /// Starts a new worker thread; if a loop is still marked as running, Close is called first.
        /// </summary>
        public void ThreadOpen()
        {
            if (!_stopped)
            {
                Close();
            }

            // Both flags are reset before the thread starts, so Loop does not exit at once and
            // ThreadClose sees a running loop immediately.
            _stop = false;
            _stopped = false;

            // Threads created this way are foreground threads by default, so a loop that is never
            // told to stop keeps the process alive; ThreadClose must run when the dialog ends.
            _thread = new System.Threading.Thread(Loop);
            _thread.Name = "IssueAPSKeyCardDlg.WorkingThread";
            _thread.Start();
        }

        /// <summary>
        /// Asks Loop to stop, then checks _stopped every 30 ms for up to _waitForThreadClose; a
        /// loop sleeping its 200 ms delay normally ends inside the 250 ms window.
        /// </summary>
        public void ThreadClose()
        {
            _stop = true;

            DateTime deadLine = DateTime.Now.AddMilliseconds(_waitForThreadClose);
            while (DateTime.Now < deadLine)
            {
                System.Threading.Thread.Sleep(30);
                if (_stopped)
                {
                    break;
                }
            }

            // Reached only when the loop did not end in time; the thread is then aborted, and the
            // finally block marks it as stopped and drops the reference either way.
            if (!_stopped)
            {
                try
                {
                    if (_thread != null)
                    {
                        _thread.Abort();
                    }
                }
                catch (System.Threading.ThreadAbortException)
                {
                    System.Threading.Thread.ResetAbort();
                }
                catch (Exception)
                {
                }
                finally
                {
                    _stopped = true;
                    _thread = null;
                }
            }
        }

        /// <summary>
        /// Each pass exits if _stop is set, sends a status request when not paused, checks the
        /// watchdog and then sleeps _loopDelay; it sets _stopped to true only on its way out.
        /// </summary>
        private void Loop()
        {
            while (_thread.IsAlive)
            {
                if (_stop)
                {
                    break;
                }
                _stopped = false;

                // Failures of the status request are swallowed so polling continues; a reader that
                // keeps failing is caught by the watchdog because no answer arrives.
                try
                {
                    if (!_pollingPause)
                    {
                        _microReader.RequestMifareStatus();
                        // Only the first request of an unanswered run is stamped, so the watchdog
                        // measures from the oldest pending request and later requests do not push
                        // the deadline back.
                        if (_mifareCardRequestDateTime == DateTime.MinValue)
                        {
                            _mifareCardRequestDateTime = DateTime.Now;
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Watchdog: runs only while polling is active and a request is pending; each
                // status event resets the stamp through _pollingPause, so only a silent client
                // reaches the limit.
                if (_mifareCardRequestDateTime != DateTime.MinValue && !_pollingPause)
                {
                    if ((DateTime.Now - _mifareCardRequestDateTime).TotalMilliseconds > _mifareCardRequestTimeout)
                    {
                        if (GoToClose != null)
                        {
                            // Polling is paused and _stop set before the message, so no new
                            // requests go out and the loop ends after this pass.
                            _pollingPause = true;
                            _mifareCardRequestDateTime = DateTime.MinValue;
                            _stop = true;
                            // The message box must run on the UI thread; Invoke blocks the worker
                            // until the user confirms, and only then is the close requested.
                            this.Invoke(new Action(() =>
                                {
                                    ExtendedMessageBox.Show(rsServerNotResponding, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                                }));
                            GoToClose();
                        }
                    }
                }
                System.Threading.Thread.Sleep(_loopDelay);
            }
            // Signals ThreadClose, and the next ThreadOpen, that no loop is running any more.
            _stopped = true;
        }
        #endregion Thread




        #region Construct and destruct

        /// <summary>
        /// Konstruktor
        /// </summary>
        ///
        public IssueAPSKeyCardDlg(VallaFen.Utils.MicroreaderClient client, VallaFen.Database.IDDatabase database)
        {
            // LoadStrings needs the designer controls, because it sets the OK and Help button
            // texts after InitializeComponent has created them.
            InitializeComponent();
            LoadStrings();

            _microReader = client;
            // Events are registered before the thread starts so no status or result event is
            // missed; FormClosing or the failure path of Edit must unregister them again.
            RegisterEvents();

            _database = database;
            // Controllers and system properties are read once, so changes made elsewhere while the
            // dialog is open are not used for the card data it generates.
            _controllers = database.LoadIDControllerCollection();
            _systemProperties = database.LoadSystemProperties();

            timerMifareAction.Interval = _mifareActionTimeout;

            GoToClose += new GoToCloseHandler(IssueAPSKeyCardDlg_GoToClose);

            // The thread starts while _pollingPause is still true, so it only idles until Edit
            // turns polling on.
            ThreadOpen();
        }

        /// <summary>
        /// GoToClose handler: when called from the worker thread it invokes itself on the UI
        /// thread, because a form may only be closed from its own thread.
        /// </summary>
        private void IssueAPSKeyCardDlg_GoToClose()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new GoToCloseHandler(IssueAPSKeyCardDlg_GoToClose));
            }
            else
            {
                Close();
            }
        }

        #endregion Construct and destruct

        #region ITranslatable Members

        /// <summary>
        /// Caption used by the translation interface, mapped directly to the form's title text.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        /// <summary>
        /// Takes the names the translation manager finds on this form and removes the OK and Help
        /// buttons, whose texts come from the shared dialog texts set in LoadStrings.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection toReturn = TFTranslations.TranslationManager.GetNames(this);
            toReturn.Remove(buttonOK.Name);
            toReturn.Remove(buttonHelp.Name);
            return toReturn;
        }

        /// <summary>
        /// Applies translations, then sets the shared OK and Help texts and reads LastNewCardText
        /// from the form's configuration section, keeping the current value when the key is
        /// missing.
        /// </summary>
        public void LoadStrings()
        {
            TFTranslations.TranslationManager.LoadStrings(this);
            buttonOK.Text = TFTranslations.DiaText.OK;
            buttonHelp.Text = TFTranslations.DiaText.HELP;

            System.Collections.Specialized.NameValueCollection param = TFConfig.ConfigurationXml.GetSection(this, this.Name);
            _lastNewCardText = (string)TFConfig.ConfigurationXml.GetValue(param, "LastNewCardText", _lastNewCardText);
        }

        #endregion

        /// <summary>
        /// Funkce spouští nápovědu
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds a file URL to the user guide in the directory of the executing assembly;
                // any failure to start it shows the cannot-open-help error instead.
                System.Diagnostics.Process.Start("file://" + System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + System.IO.Path.DirectorySeparatorChar + TFTranslations.DiaText.UsersGuideFileName);
            }
            catch
            {
                MessageBox.Show(TFTranslations.DiaText.CannotOpenHelpFile, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+T while the OK button has focus opens translation editing for this form.
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TFTranslations.TranslationManager.Manager.Translate(this);
            }
        }

        ///<summary>
        ///Volá se při změně
        ///</summary>
        ///<returns>true-OK, false-Cancel</returns>
        public static bool Edit(VallaFen.Utils.MicroreaderClient client, VallaFen.Database.IDDatabase database)
        {
            IssueAPSKeyCardDlg dlg = new IssueAPSKeyCardDlg(client, database);
            if (!client.ServerConnected)
            {
                MessageBox.Show(rsIDMicroserverNotConnected, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                dlg.ThreadClose();
                dlg.UnregisterEvents();
                dlg.GoToClose();
                return false;
            }

            dlg._pollingPause = false;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Status handler: re-invokes itself on the UI thread when needed. Its three flags choose
        /// one of three states: an apsKeyCardStatus card is looked up and assessed, a cardStatus
        /// card without that flag is treated as incompatible, and no card resets the display.
        /// </summary>
        private void _microReader_OnMifareStatus(object sender, bool readerStatus, bool cardStatus, bool apsKeyCardStatus, VallaFen.Core.IDCardCode card)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VallaFen.Utils.MicroreaderClient.MifareStatusEventHandler(_microReader_OnMifareStatus), new object[] { sender, readerStatus, cardStatus, apsKeyCardStatus, card });
                return;
            }

            // Polling and the watchdog are held while the status is processed, including any
            // message box it shows; the last line of the method resumes polling.
            _pollingPause = true;
            _mifareCardRequestDateTime = DateTime.MinValue;
            // When the reader reported is not the one required, the loop is told to stop, an error
            // is shown and the dialog is asked to close.
            if (!readerStatus)
            {
                _stop = true;
                MessageBox.Show(rsIDMicroserverNotContainingREM181USB, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                GoToClose();
            }

            if (apsKeyCardStatus)
            {
                // The card record is found by the string form of the card code reported by the
                // reader; null means the card is not registered.
                VallaFen.Core.IDCard idCard = _database.FindCardCode(card.ToString());
                // While a final result for the present card is on screen, repeated status events
                // change nothing; the NoActionRequired, write-required and Missing cases leave
                // this false, so each poll assesses them again.
                if (!_cardOpsFinished)
                {
                    // Unregistered card: blue icon, empty card and person labels and all actions
                    // disabled until the card is removed.
                    if (idCard == null)
                    {
                        labelPokyn.Text = rsInfoNotSavedChip;
                        pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_blue_32;
                        labelKarta.Text = "-";
                        labelOsoba.Text = "-";
                        buttonVerify.Enabled = false;
                        buttonWrite.Enabled = false;
                        buttonRelease.Enabled = false;
                        _cardOpsFinished = true;
                    }
                    else if (idCard.Deleted == true)
                    {
                        labelPokyn.Text = rsInfoDeletedChip;
                        pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_blue_32;
                        labelKarta.Text = "-";
                        labelOsoba.Text = "-";
                        buttonVerify.Enabled = false;
                        buttonWrite.Enabled = false;
                        buttonRelease.Enabled = false;
                        _cardOpsFinished = true;
                    }
                    else
                    {
                        // A registered card without the APSKey flag gets the flag and is saved at
                        // once, with no question to the user.
                        if (idCard.APSKey == false)
                        {
                            idCard.APSKey = true;
                            _database.SaveIDCard(idCard);
                        }
                        _idCardAtReader = idCard.Id;

                        labelKarta.Text = idCard.Text;
                        VallaFen.Core.IDPerson person = _database.GetIDPerson(idCard.IDPerson, false, false, true);
                        // The person label is filled only for a card assigned to a person,
                        // IDPerson greater than 0; otherwise it shows a dash.
                        if (idCard.IDPerson > 0)
                        {
                            labelOsoba.Text = person.ToString();
                        }
                        else
                        {
                            labelOsoba.Text = "-";
                        }

                        VallaFen.Core.IDFolder personFolder = _database.LoadIDStromItem(person.IdFolder);
                        // The validity index comes from the folder's APSKeyCardGroup: 0 Resident,
                        // 1 Hotel, 2 Visitor, 3 Special, each read from the system properties. For
                        // example group 2 gives APSKeyIndexVisitor, while any other group or a
                        // missing folder leaves 0.
                        int validytyIndex = 0;
                        if (personFolder != null)
                        {
                            switch (personFolder.APSKeyCardGroup)
                            {
                                case 0:
                                    validytyIndex = _systemProperties.APSKeyIndexResident;
                                    break;
                                case 1:
                                    validytyIndex = _systemProperties.APSKeyIndexHotel;
                                    break;
                                case 2:
                                    validytyIndex = _systemProperties.APSKeyIndexVisitor;
                                    break;
                                case 3:
                                    validytyIndex = _systemProperties.APSKeyIndexSpecial;
                                    break;
                            }
                        }

                        // Builds the data the card should hold from the database state, then has
                        // the card record compare it and return the status that picks the case
                        // below.
                        byte[] cardData = idCard.GetAPSKeyCardData(_systemProperties.UseCardExpiration, person, personFolder, _controllers, validytyIndex).PlainData;
                        switch (idCard.GetAPSKeyCardActualStatus(_systemProperties.APSKeyIndexResident, _systemProperties.APSKeyIndexHotel, _systemProperties.APSKeyIndexVisitor, _systemProperties.APSKeyIndexSpecial, cardData, person))
                        {
                            // The expected data could not be compared: red icon, error text and
                            // all actions disabled. Polling is paused around the modal message so
                            // the watchdog does not run while it is open.
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.AllDataUnreadable:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = false;
                                buttonRelease.Enabled = false;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_red_32;
                                labelPokyn.Text = rsInfoError;
                                _pollingPause = true;
                                ExtendedMessageBox.Show(rsErrorAPSKeyDataCompare, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true, false, false, this);
                                _pollingPause = false;
                                _cardOpsFinished = true;
                                break;
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.Error:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = false;
                                buttonRelease.Enabled = false;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_red_32;
                                labelPokyn.Text = rsInfoError;
                                _pollingPause = true;
                                ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true, false, false, this);
                                _pollingPause = false;
                                _cardOpsFinished = true;
                                break;
                            // The card already holds the expected data. Verify and write need an
                            // assigned person without AccessDenied, and release needs any assigned
                            // person; with IDPerson 0 all three stay disabled.
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.NoActionRequired:
                                if (idCard.IDPerson == 0 || person.AccessDenied)
                                {
                                    buttonVerify.Enabled = false;
                                    buttonWrite.Enabled = false;
                                }
                                else
                                {
                                    buttonVerify.Enabled = true;
                                    buttonWrite.Enabled = true;
                                }
                                if (idCard.IDPerson > 0)
                                {
                                    buttonRelease.Enabled = true;
                                }
                                else
                                {
                                    buttonRelease.Enabled = false;
                                }
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_green_32;
                                // OneShot cards get a text inviting a check of their usability
                                // instead of the plain no-action text.
                                if (idCard.OneShot)
                                {
                                    labelPokyn.Text = rsInfoOneTimeChipToVerify;
                                }
                                else
                                {
                                    labelPokyn.Text = rsInfoNoActionRequired;
                                }
                                break;
                            // Stored data is out of date or missing: only writing new data or
                            // releasing the card is offered, with a yellow icon.
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.UpdateCardRequired:
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.MissingData:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = true;
                                buttonRelease.Enabled = true;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                if (idCard.OneShot)
                                {
                                    labelPokyn.Text = rsInfoOneTimeChipToWrite;
                                }
                                else
                                {
                                    labelPokyn.Text = rsInfoShouldBeWritten;
                                }
                                _pollingPause = true;
                                break;
                            // Each Missing case below offers only release, with a yellow icon and
                            // the should-be-released text.
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.MissingValidity:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = false;
                                buttonRelease.Enabled = true;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                labelPokyn.Text = rsInfoShouldBeReleased;
                                break;
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.MissingAggregationPlan:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = false;
                                buttonRelease.Enabled = true;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                labelPokyn.Text = rsInfoShouldBeReleased;
                                break;
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.MissingPassword:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = false;
                                buttonRelease.Enabled = true;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                labelPokyn.Text = rsInfoShouldBeReleased;
                                break;
                            case VallaFen.Core.IDCard.APSKeyCardActualStatus.MissingAuthorization:
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = false;
                                buttonRelease.Enabled = true;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                labelPokyn.Text = rsInfoShouldBeReleased;
                                break;
                        }
                    }
                }
            }
            else if (cardStatus)
            {
                if (!_cardOpsFinished)
                {
                    labelPokyn.Text = rsInfoIncompatibleChip;
                    pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_red_32;
                    labelKarta.Text = "-";
                    labelOsoba.Text = "-";
                    _cardOpsFinished = true;
                    buttonVerify.Enabled = false;
                    buttonWrite.Enabled = false;
                    buttonRelease.Enabled = false;
                    _idCardAtReader = 0;
                }
            }
            else
            {
                labelPokyn.Text = rsInfoPlaceChip;
                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_grey_32;
                labelKarta.Text = "-";
                labelOsoba.Text = "-";
                _cardOpsFinished = false;
                buttonVerify.Enabled = false;
                buttonWrite.Enabled = false;
                buttonRelease.Enabled = false;
                _idCardAtReader = 0;
            }

            _pollingPause = false;
        }

        private void _microReader_OnCard(object sender, VallaFen.Core.IDCardCode data)
        {
        }


        #region Buttons

        /// <summary>
        /// Zpracování stisknutí tlačítka OK
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            GoToClose();
        }

        /// <summary>
        /// The handlers are removed before the thread stops, so no event reaches a closing form.
        /// The form configuration is then saved together with _lastNewCardText.
        /// </summary>
        private void IssueAPSKeyCardDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            UnregisterEvents();
            ThreadClose();

            System.Collections.Specialized.NameValueCollection param = new System.Collections.Specialized.NameValueCollection();
            param = TFConfig.ConfigurationXml.AppendConfiguration(param, this);
            TFConfig.ConfigurationXml.SetValue(param, "LastNewCardLabel", _lastNewCardText);
            TFConfig.ConfigurationXml.SetSection(this, this.Name, param);
        }

        /// <summary>
        /// Removes the three client handlers; new delegates for the same methods compare equal to
        /// the ones added in RegisterEvents, so they remove those subscriptions.
        /// </summary>
        public void UnregisterEvents()
        {
            _microReader.OnCard -= new VallaFen.Utils.MicroreaderClient.OnCardEventHandler(_microReader_OnCard);
            _microReader.OnMifareStatus -= new VallaFen.Utils.MicroreaderClient.MifareStatusEventHandler(_microReader_OnMifareStatus);
            _microReader.OnMifareResult -= new VallaFen.Utils.MicroreaderClient.MifareResultEventHandler(_microReader_OnMifareResult);
        }

        /// <summary>
        /// Subscribes the three client handlers; called once by the constructor, and each call
        /// needs a matching UnregisterEvents.
        /// </summary>
        public void RegisterEvents()
        {
            _microReader.OnCard += new VallaFen.Utils.MicroreaderClient.OnCardEventHandler(_microReader_OnCard);
            _microReader.OnMifareStatus += new VallaFen.Utils.MicroreaderClient.MifareStatusEventHandler(_microReader_OnMifareStatus);
            _microReader.OnMifareResult += new VallaFen.Utils.MicroreaderClient.MifareResultEventHandler(_microReader_OnMifareResult);
        }

        /// <summary>
        /// Result handler for write, release and verify requests; it re-invokes itself on the UI
        /// thread when needed and resumes polling on every path.
        /// </summary>
        private void _microReader_OnMifareResult(object sender, VallaFen.Utils.MicroreaderCommunication.CommandType type, byte errorCode, VallaFen.Core.IDCardCode data, VallaFen.Core.IDCard usedCard, VallaFen.Utils.MicroreaderCommunication.Action action, VallaFen.Utils.MicroreaderCommunication.CommandType comType)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new VallaFen.Utils.MicroreaderClient.MifareResultEventHandler(_microReader_OnMifareResult), new object[] { sender, type, errorCode, data, usedCard, action, comType });
                return;
            }


            // A result without a used card is not acted on; polling simply resumes.
            if (usedCard != null)
            {
                // A result is acted on only when its card code equals the used card's code byte
                // for byte and the reported command equals the one the client recorded. Any other
                // result is ignored and polling resumes.
                if (data.ToByteArray().SequenceEqual(usedCard.Code.ToByteArray()) && comType == type)
                {
                    switch (type)
                    {
                        // Read and write results share one branch. Error code 0 is success, 255 is
                        // shown with the write-failed text and 254 with the invalid-key text; any
                        // other code gives a general error box.
                        case VallaFen.Utils.MicroreaderCommunication.CommandType.ReadBlock:
                        case VallaFen.Utils.MicroreaderCommunication.CommandType.WriteAPSKey:
                            if (errorCode == 0)
                            {
                                // After a successful write, the record is updated to match what
                                // was sent. The data is rebuilt from the current database state
                                // with the same group-to-index mapping used in buttonWrite_Click,
                                // and the write time is stamped.
                                if (usedCard.APSKey && usedCard.IDPerson != 0)
                                {
                                    VallaFen.Core.IDPerson person = _database.GetIDPerson(usedCard.IDPerson, false, false, true);
                                    VallaFen.Core.IDFolder personFolder = _database.LoadIDStromItem(person.IdFolder);
                                    int validytyIndex = 0;
                                    if (personFolder != null)
                                    {
                                        switch (personFolder.APSKeyCardGroup)
                                        {
                                            case 0:
                                                validytyIndex = _systemProperties.APSKeyIndexResident;
                                                break;
                                            case 1:
                                                validytyIndex = _systemProperties.APSKeyIndexHotel;
                                                break;
                                            case 2:
                                                validytyIndex = _systemProperties.APSKeyIndexVisitor;
                                                break;
                                            case 3:
                                                validytyIndex = _systemProperties.APSKeyIndexSpecial;
                                                break;
                                        }
                                    }
                                    VallaFen.Core.IDCard.APSKeyCardData data2 = usedCard.GetAPSKeyCardData(_systemProperties.UseCardExpiration, person, personFolder, _controllers, validytyIndex);
                                    usedCard.PlainData = data2.PlainData;
                                    usedCard.DataWritten = DateTime.Now;
                                    if (personFolder != null)
                                    {
                                        // KeyType follows the folder's card group and names the
                                        // database variable for the validity index; for example
                                        // KeyType 1 reads "Key_Index1". Without a folder, KeyType
                                        // keeps its previous value.
                                        usedCard.KeyType = (byte)personFolder.APSKeyCardGroup;
                                    }
                                    usedCard.ValidityIndex = (int)_database.ReadPromennaValue("Key_Index" + usedCard.KeyType);
                                    _database.SaveIDCard(usedCard);
                                    _cardOpsFinished = true;
                                    labelPokyn.Text = rsInfoWriteActionOK;
                                    pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_green_32;
                                    buttonVerify.Enabled = true;
                                    buttonWrite.Enabled = true;
                                    buttonRelease.Enabled = true;
                                }
                                else
                                {
                                    _pollingPause = true;
                                    ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                                    _pollingPause = false;
                                }
                            }
                            else if (errorCode == 255)
                            {
                                // Failed write: the timeout timer stops and writing or releasing
                                // can be retried, while verify stays off because the card's
                                // contents are unknown.
                                _pollingPause = true;
                                timerMifareAction.Stop();
                                _cardOpsFinished = true;
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                labelPokyn.Text = rsInfoWriteActionFailed;
                                buttonVerify.Enabled = false;
                                buttonWrite.Enabled = true;
                                buttonRelease.Enabled = true;
                            }
                            else if (errorCode == 254)
                            {
                                // Code 254 stops the timer and shows the red invalid-key text
                                // without changing which buttons are enabled.
                                timerMifareAction.Stop();
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_red_32;
                                _cardOpsFinished = true;
                                labelPokyn.Text = rsInfoWriteOrVerifyActionFailedInvalidKeyA;
                            }
                            else
                            {
                                _pollingPause = true;
                                ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                                _pollingPause = false;
                            }
                            break;

                        // Both release commands share one branch; on success the card record is
                        // kept as an APSKey card but unassigned.
                        case VallaFen.Utils.MicroreaderCommunication.CommandType.ReleaseAPSKeyOpen:
                        case VallaFen.Utils.MicroreaderCommunication.CommandType.ReleaseAPSKey:
                            if (errorCode == 0)
                            {
                                if (usedCard.APSKey)
                                {
                                    // The record loses its person and validity index, and its data
                                    // is rebuilt with no person, folder or controllers, giving the
                                    // data of an unassigned card.
                                    usedCard.IDPerson = 0;
                                    usedCard.ValidityIndex = 0;
                                    usedCard.DataWritten = DateTime.Now;
                                    usedCard.PlainData = usedCard.GetAPSKeyCardData(true, null, null, null, 0).PlainData;
                                    usedCard.APSKey = true;
                                    _database.SaveIDCard(usedCard);
                                    // Visitor cards are also released in the other part of the
                                    // system when the database reports a Combined or NonAPSKeyOnly
                                    // system combination.
                                    if (usedCard.Visitors)
                                    {
                                        if (_database.GetSystemCombination() == VallaFen.Database.IDDatabase.SystemCombination.Combined || _database.GetSystemCombination() == VallaFen.Database.IDDatabase.SystemCombination.NonAPSKeyOnly)
                                        {
                                            _database.ReleaseCard(usedCard.Id);
                                        }
                                    }
                                    timerMifareAction.Stop();
                                    pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_green_32;
                                    labelPokyn.Text = rsInfoChipReleased;
                                    buttonVerify.Enabled = false;
                                    buttonWrite.Enabled = false;
                                    buttonRelease.Enabled = false;
                                }
                                else
                                {
                                    _pollingPause = true;
                                    ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true, false, false, this);
                                    _pollingPause = false;
                                }
                            }
                            else if (errorCode == 255)
                            {
                                timerMifareAction.Stop();
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                labelPokyn.Text = rsInfoWriteActionFailed;
                                buttonVerify.Enabled = true;
                                buttonWrite.Enabled = true;
                                buttonRelease.Enabled = true;
                            }
                            else if (errorCode == 254)
                            {
                                timerMifareAction.Stop();
                                pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_red_32;
                                _cardOpsFinished = true;
                                labelPokyn.Text = rsInfoWriteOrVerifyActionFailedInvalidKeyA;
                            }
                            else
                            {
                                _pollingPause = true;
                                ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                                _pollingPause = false;
                            }
                            break;

                        case VallaFen.Utils.MicroreaderCommunication.CommandType.CheckAPSKey:
                        case VallaFen.Utils.MicroreaderCommunication.CommandType.CheckAPSKeyOpen:
                            // Check results are acted on only when the recorded action is
                            // VerifyCard; other actions fall through to the common reset below.
                            if (action == VallaFen.Utils.MicroreaderCommunication.Action.VerifyCard)
                            {
                                if (errorCode == 0)
                                {
                                    timerMifareAction.Stop();
                                    _cardOpsFinished = true;
                                    pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_green_32;
                                    if (usedCard.OneShot)
                                    {
                                        labelPokyn.Text = rsInfoOneTimeChipVerifyOK;
                                    }
                                    else
                                    {
                                        labelPokyn.Text = rsInfoVerifyActionOK;
                                    }
                                    buttonVerify.Enabled = true;
                                    buttonWrite.Enabled = true;
                                    buttonRelease.Enabled = true;
                                }
                                else if (errorCode == 255)
                                {
                                    // Failed verification marks the stored data on the record
                                    // itself. An array that is not 64 bytes long is replaced by 64
                                    // zero bytes, and the first 8 bytes are set to 255. For
                                    // example a 16-byte array becomes 8 bytes of 255 and 56 zeros,
                                    // while a 64-byte array keeps bytes 8 to 63.
                                    timerMifareAction.Stop();
                                    _cardOpsFinished = true;
                                    if (usedCard.OneShot)
                                    {
                                        labelPokyn.Text = rsInfoOneTimeChipVerifyFail;
                                    }
                                    else
                                    {
                                        labelPokyn.Text = rsInfoVerifyActionFailed;
                                    }
                                    pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_yellow_32;
                                    if (usedCard.PlainData.Length != 64)
                                    {
                                        usedCard.PlainData = new byte[64];
                                    }
                                    for (int i = 0; i < 8; i++)
                                    {
                                        usedCard.PlainData[i] = (byte)255;
                                    }
                                    _database.SaveIDCard(usedCard);
                                    buttonVerify.Enabled = true;
                                    buttonWrite.Enabled = true;
                                    buttonRelease.Enabled = true;
                                }
                                else if (errorCode == 254)
                                {
                                    timerMifareAction.Stop();
                                    _cardOpsFinished = true;
                                    pictureBoxStatus.Image = SelriVex.Dialogs.Properties.Resources.button_red_32;
                                    labelPokyn.Text = rsInfoWriteOrVerifyActionFailedInvalidKeyA;
                                }
                                else
                                {
                                    _pollingPause = true;
                                    ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                                    _pollingPause = false;
                                }
                            }
                            break;
                        // Any other command type shows a not-handled error with polling paused
                        // around the message.
                        default:
                            _pollingPause = true;
                            timerMifareAction.Stop();
                            ExtendedMessageBox.Show(rsResponseTypeHandlerNotImplemented, TFTranslations.DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true, false, false, this);
                            _pollingPause = false;
                            break;
                    }
                    usedCard = null;
                    comType = VallaFen.Utils.MicroreaderCommunication.CommandType.None;
                    action = VallaFen.Utils.MicroreaderCommunication.Action.None;

                    // Every handled result resumes polling and stops the timeout timer, so no
                    // timeout message follows a result that did arrive.
                    _pollingPause = false;
                    timerMifareAction.Stop();
                }
                else
                {
                    _pollingPause = false;
                }
            }
            else
            {
                _pollingPause = false;
            }
        }

        /// <summary>
        /// Write handler: refuses while no card Id is known, then pauses polling and loads a fresh
        /// card record. The client's UsedCard, UsedAction and UsedCommand are set before the
        /// request so the result handler can match the answer. Polling stays paused until the
        /// result handler or the timer tick resumes it.
        /// </summary>
        private void buttonWrite_Click(object sender, EventArgs e)
        {
            if (_idCardAtReader == 0)
            {
                _pollingPause = true;
                ExtendedMessageBox.Show(rsCardOperationNoCard, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                _pollingPause = false;
                return;
            }

            _pollingPause = true;
            _microReader.UsedCard = _database.LoadIDCard(_idCardAtReader);
            _microReader.UsedAction = VallaFen.Utils.MicroreaderCommunication.Action.WriteCard;
            _microReader.UsedCommand = VallaFen.Utils.MicroreaderCommunication.CommandType.WriteAPSKey;


            // Only a card flagged APSKey and assigned to a person is written; otherwise a general
            // error box is shown and polling resumes.
            if (_microReader.UsedCard.APSKey && _microReader.UsedCard.IDPerson != 0)
            {
                VallaFen.Core.IDPerson person = _database.GetIDPerson(_microReader.UsedCard.IDPerson, false, false, true);
                VallaFen.Core.IDFolder personFolder = _database.LoadIDStromItem(person.IdFolder);
                int validytyIndex = 0;
                if (personFolder != null)
                {
                    switch (personFolder.APSKeyCardGroup)
                    {
                        case 0:
                            validytyIndex = _systemProperties.APSKeyIndexResident;
                            break;
                        case 1:
                            validytyIndex = _systemProperties.APSKeyIndexHotel;
                            break;
                        case 2:
                            validytyIndex = _systemProperties.APSKeyIndexVisitor;
                            break;
                        case 3:
                            validytyIndex = _systemProperties.APSKeyIndexSpecial;
                            break;
                    }
                }
                // Buttons are disabled before the request goes out and are enabled again only by
                // the result handler, so a second request cannot start while one is pending.
                DisableControlButtons();
                VallaFen.Core.IDCard.APSKeyCardData cardData = _microReader.UsedCard.GetAPSKeyCardData(_systemProperties.UseCardExpiration, person, personFolder, _controllers, validytyIndex);
                _microReader.RequestWriteAPSKeyData(_microReader.UsedCard.Code.ToByteArray(), cardData.PlainData);
                timerMifareAction.Start();
            }
            else
            {
                _pollingPause = true;
                ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                _pollingPause = false;
            }
        }

        private void DisableControlButtons()
        {
            buttonRelease.Enabled = false;
            buttonWrite.Enabled = false;
            buttonVerify.Enabled = false;
        }

        /// <summary>
        /// Release handler: unlike write and verify it does not check the APSKey flag or the person
        /// here; the result handler checks the flag when the answer comes.
        /// </summary>
        private void buttonRelease_Click(object sender, EventArgs e)
        {
            if (_idCardAtReader == 0)
            {
                _pollingPause = true;
                ExtendedMessageBox.Show(rsCardOperationNoCard, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                _pollingPause = false;
                return;
            }

            DisableControlButtons();
            _microReader.UsedCard = _database.LoadIDCard(_idCardAtReader);
            _microReader.UsedAction = VallaFen.Utils.MicroreaderCommunication.Action.ReleaseCard;
            _microReader.UsedCommand = VallaFen.Utils.MicroreaderCommunication.CommandType.ReleaseAPSKey;
            _microReader.RequestReleaseAPSKey(_microReader.UsedCard.Code.ToByteArray());
            timerMifareAction.Start();
        }

        /// <summary>
        /// Fires once _mifareActionTimeout passes without a matching result. It clears the client's
        /// used card, command and action, stops itself so it fires only once, and shows the timeout
        /// message with polling paused; any exception here is swallowed.
        /// </summary>
        private void timerMifareAction_Tick(object sender, EventArgs e)
        {
            try
            {
                _microReader.UsedCard = null;
                _microReader.UsedCommand = VallaFen.Utils.MicroreaderCommunication.CommandType.None;
                _microReader.UsedAction = VallaFen.Utils.MicroreaderCommunication.Action.None;
                timerMifareAction.Stop();
                _pollingPause = true;
                ExtendedMessageBox.Show(rsResponseTimeoutMessage, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                _pollingPause = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Verify handler: sends the card's stored PlainData so the reader can compare it with the
        /// card's contents; like write, it needs an APSKey card assigned to a person.
        /// </summary>
        private void buttonVerify_Click(object sender, EventArgs e)
        {
            if (_idCardAtReader == 0)
            {
                _pollingPause = true;
                ExtendedMessageBox.Show(rsCardOperationNoCard, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                _pollingPause = false;
                return;
            }
            _pollingPause = true;
            VallaFen.Core.IDCard card = _database.LoadIDCard(_idCardAtReader);
            _microReader.UsedCard = card;
            _microReader.UsedAction = VallaFen.Utils.MicroreaderCommunication.Action.VerifyCard;
            _microReader.UsedCommand = VallaFen.Utils.MicroreaderCommunication.CommandType.CheckAPSKey;
            if (_microReader.UsedCard.APSKey && _microReader.UsedCard.IDPerson != 0)
            {
                DisableControlButtons();
                _microReader.RequestVerifyAPSKeyData(_microReader.UsedCard.Code.ToByteArray(), card.PlainData);
                timerMifareAction.Start();
            }
            else
            {
                _pollingPause = true;
                ExtendedMessageBox.Show(rsErrorGeneral, TFTranslations.DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, true, false, false, this);
                _pollingPause = false;
            }
        }

        #endregion Buttons

        /// <summary>
        /// Disposes the designer's component container, which holds timerMifareAction, before the
        /// base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IssueAPSKeyCardDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelControlButtons = new System.Windows.Forms.Panel();
            this.panelMainContent = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRelease = new System.Windows.Forms.Button();
            this.buttonWrite = new System.Windows.Forms.Button();
            this.buttonVerify = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelOsoba = new System.Windows.Forms.Label();
            this.labelKarta = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxCard = new System.Windows.Forms.PictureBox();
            this.labelPokyn = new System.Windows.Forms.Label();
            this.pictureBoxStatus = new System.Windows.Forms.PictureBox();
            this.timerMifareAction = new System.Windows.Forms.Timer(this.components);
            this.panelControlButtons.SuspendLayout();
            this.panelMainContent.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(245, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(94, 37);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(98, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 37);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.buttonOK);
            this.panelControlButtons.Controls.Add(this.buttonHelp);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 192);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(441, 46);
            this.panelControlButtons.TabIndex = 9;
            // 
            // panelMainContent
            // 
            this.panelMainContent.Controls.Add(this.tableLayoutPanel2);
            this.panelMainContent.Controls.Add(this.tableLayoutPanel1);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(441, 192);
            this.panelMainContent.TabIndex = 10;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Controls.Add(this.buttonRelease, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonWrite, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.buttonVerify, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 130);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(441, 60);
            this.tableLayoutPanel2.TabIndex = 3;
            // 
            // buttonRelease
            // 
            this.buttonRelease.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRelease.Enabled = false;
            this.buttonRelease.Location = new System.Drawing.Point(297, 3);
            this.buttonRelease.Name = "buttonRelease";
            this.buttonRelease.Size = new System.Drawing.Size(141, 54);
            this.buttonRelease.TabIndex = 2;
            this.buttonRelease.Text = "Uvolnit";
            this.buttonRelease.UseVisualStyleBackColor = true;
            this.buttonRelease.Click += new System.EventHandler(this.buttonRelease_Click);
            // 
            // buttonWrite
            // 
            this.buttonWrite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonWrite.Enabled = false;
            this.buttonWrite.Location = new System.Drawing.Point(150, 3);
            this.buttonWrite.Name = "buttonWrite";
            this.buttonWrite.Size = new System.Drawing.Size(141, 54);
            this.buttonWrite.TabIndex = 1;
            this.buttonWrite.Text = "Zapsat";
            this.buttonWrite.UseVisualStyleBackColor = true;
            this.buttonWrite.Click += new System.EventHandler(this.buttonWrite_Click);
            // 
            // buttonVerify
            // 
            this.buttonVerify.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonVerify.Enabled = false;
            this.buttonVerify.Location = new System.Drawing.Point(3, 3);
            this.buttonVerify.Name = "buttonVerify";
            this.buttonVerify.Size = new System.Drawing.Size(141, 54);
            this.buttonVerify.TabIndex = 0;
            this.buttonVerify.Text = "Ověřit";
            this.buttonVerify.UseVisualStyleBackColor = true;
            this.buttonVerify.Click += new System.EventHandler(this.buttonVerify_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labelOsoba, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelKarta, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxCard, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelPokyn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxStatus, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(441, 130);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // labelOsoba
            // 
            this.labelOsoba.AutoSize = true;
            this.labelOsoba.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelOsoba.Location = new System.Drawing.Point(38, 80);
            this.labelOsoba.Name = "labelOsoba";
            this.labelOsoba.Size = new System.Drawing.Size(400, 40);
            this.labelOsoba.TabIndex = 8;
            this.labelOsoba.Text = "-";
            this.labelOsoba.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelKarta
            // 
            this.labelKarta.AutoSize = true;
            this.labelKarta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelKarta.Location = new System.Drawing.Point(38, 40);
            this.labelKarta.Name = "labelKarta";
            this.labelKarta.Size = new System.Drawing.Size(400, 40);
            this.labelKarta.TabIndex = 7;
            this.labelKarta.Text = "-";
            this.labelKarta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = global::SelriVex.Dialogs.Properties.Resources.user_32;
            this.pictureBox2.Location = new System.Drawing.Point(1, 83);
            this.pictureBox2.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(33, 34);
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBoxCard
            // 
            this.pictureBoxCard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxCard.Image = global::SelriVex.Dialogs.Properties.Resources.card_32;
            this.pictureBoxCard.Location = new System.Drawing.Point(1, 45);
            this.pictureBoxCard.Margin = new System.Windows.Forms.Padding(1, 5, 1, 3);
            this.pictureBoxCard.Name = "pictureBoxCard";
            this.pictureBoxCard.Size = new System.Drawing.Size(33, 32);
            this.pictureBoxCard.TabIndex = 5;
            this.pictureBoxCard.TabStop = false;
            // 
            // labelPokyn
            // 
            this.labelPokyn.AutoSize = true;
            this.labelPokyn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelPokyn.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelPokyn.Location = new System.Drawing.Point(38, 0);
            this.labelPokyn.Name = "labelPokyn";
            this.labelPokyn.Size = new System.Drawing.Size(400, 40);
            this.labelPokyn.TabIndex = 2;
            this.labelPokyn.Text = "labelPokynText";
            this.labelPokyn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxStatus
            // 
            this.pictureBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBoxStatus.Image = global::SelriVex.Dialogs.Properties.Resources.button_grey_32;
            this.pictureBoxStatus.Location = new System.Drawing.Point(1, 3);
            this.pictureBoxStatus.Margin = new System.Windows.Forms.Padding(1, 3, 1, 3);
            this.pictureBoxStatus.Name = "pictureBoxStatus";
            this.pictureBoxStatus.Size = new System.Drawing.Size(33, 34);
            this.pictureBoxStatus.TabIndex = 4;
            this.pictureBoxStatus.TabStop = false;
            // 
            // timerMifareAction
            // 
            this.timerMifareAction.Tick += new System.EventHandler(this.timerMifareAction_Tick);
            // 
            // IssueAPSKeyCardDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(441, 238);
            this.Controls.Add(this.panelMainContent);
            this.Controls.Add(this.panelControlButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IssueAPSKeyCardDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "APS Key Card";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IssueAPSKeyCardDlg_FormClosing);
            this.panelControlButtons.ResumeLayout(false);
            this.panelMainContent.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelControlButtons;
        private System.Windows.Forms.Panel panelMainContent;
        private System.Windows.Forms.Button buttonVerify;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Main status text set by the status and result handlers.
        /// </summary>
        private System.Windows.Forms.Label labelPokyn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button buttonRelease;
        private System.Windows.Forms.Button buttonWrite;
        private System.Windows.Forms.Label labelOsoba;
        private System.Windows.Forms.Label labelKarta;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBoxCard;
        /// <summary>
        /// Status icon: grey means no card, blue an unregistered or deleted card, green data in
        /// order or an action done, yellow an action needed or a failed write or verify, and red an
        /// error, an incompatible card or the invalid-key result.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxStatus;
        /// <summary>
        /// Timeout timer for card operations, created in the components container; its interval is
        /// set in the constructor, and it is started by the action buttons and stopped by the
        /// result handler or by its own tick.
        /// </summary>
        private System.Windows.Forms.Timer timerMifareAction;
    }
}
