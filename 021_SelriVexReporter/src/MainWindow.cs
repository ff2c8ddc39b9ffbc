/*
 * Runs a Windows Forms window that edits report templates, runs them against SQL Server and
 * exports the result grids as HTML for saving or printing. The constructor picks the UI language
 * and reads remembered servers and the connection string from configuration, asking for a server
 * if none is stored. The Load handler then opens the database, logs the user in, checks rights and
 * database version, and builds the Reporter that executes templates. Executing fills a result
 * panel with one read-only grid per returned table; GetInput collects those grids and
 * GetHtmlResult turns them into HTML for the save and print buttons. Closing asks about unsaved
 * template changes and writes settings, language, connection string and server list back to
 * configuration, which the next start reads again.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using VallaFen.Dialogs;
using RALLARIO.SQLReporter;
using RALLARIO.SQLReporter.Controls;
using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;
using RALLARIO.XmlLoadSave;
using SelriVex.Dialogs;
using VallaFen.Database;
using Microsoft.Win32;

namespace SelriVex.Reporter
{
	/// <summary>
	/// Implements ITranslatable through GetNames and LoadStrings, and the translation manager's
	/// ActiveLanguageChanged event calls back into this form.
	/// </summary>
	public class MainWindow : Form, ITranslatable
	{
		/// <summary>
		/// Set when the user asks to change the server. FormClosing then saves an empty connection
		/// string, so the next start finds none and the constructor opens the server selection
		/// dialog.
		/// </summary>
		private bool _changeSQLServer = false;
		/// <summary>
		/// Remembered servers, keyed by server name with the connection string as value. They are
		/// loaded in the constructor, passed to the server selection dialog and written back on
		/// close.
		/// </summary>
		private Dictionary<string, string> _lastServers = new Dictionary<string, string>();
		/// <summary>
		/// Starts with an empty connection string, which the constructor fills from configuration
		/// or the selection dialog. MainWindow_Load opens it and stores the logged-in user on it.
		/// </summary>
		private IDDatabase _database = new IDDatabase("", false);
		/// <summary>
		/// Created in MainWindow_Load from the final connection string. It executes templates and
		/// supplies the item dictionaries that templates request through GetItemsDictionary.
		/// </summary>
		private RALLARIO.SQLReporter.Reporter _reporter;
		/// <summary>
		/// Folder offered for HTML export. It is updated after each successful export and kept in
		/// the form's configuration section.
		/// </summary>
		private string _lastExportDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
		/// <summary>
		/// Last template path opened or saved. It is persisted in configuration and only seeds the
		/// file dialogs.
		/// </summary>
		private string _lastFileName = string.Empty;
		private string _defaultPrinter = string.Empty;
		/// <summary>
		/// When true, printing shows the print dialog preset to the last used or the default
		/// printer. When false, it prints straight to _defaultPrinter.
		/// </summary>
		private bool _showPrinterSelectionDialog = true;
		private string _lastUsedPrinter = string.Empty;

		/// <summary>
		/// Path of the template now in the editor. It is empty for a new template, in which case
		/// SaveTemplate falls back to SaveTemplateAs.
		/// </summary>
		private string _usedFileName = string.Empty;
		/// <summary>
		/// Credentials from the command line. A non-empty name is tried once before the login
		/// dialog is shown.
		/// </summary>
		private string _cmdLoginName = "";
		private string _cmdLoginPassword = "";
				
		/// <summary>
		/// Written into the Internet Explorer page setup before each print. Nothing in this class
		/// assigns them, so they stay empty strings.
		/// </summary>
		private string _ieHeader = string.Empty;
		private string _ieFooter = string.Empty;

		/// <summary>
		/// Fallback texts for the title bar parts that GetTitle cannot fill. As constants, they are
		/// not translated.
		/// </summary>
		private const string rsNoSqlConnection = "no_sql_connection";
		private const string rsNoLoggedInUser = "no_logged_user";
		private const string rsNoFileSelected = "no_file_selected";
		private const string rsTitle = "APS Administrator.Reporter";

		private System.ComponentModel.IContainer components;
		private TabControl tabControlContainer;
		private TabPage tabPageDataSet;
		private SplitContainer splitContainer1;
		private TemplateControl templateControl;
		private ToolStrip toolStrip1;
		private ToolStripButton toolStripButtonOpenTemplate;
		private ToolStripButton toolStripButtonSaveTemplate;
		private ToolStripButton toolStripButtonExecuteTemplate;
		private ToolStripSeparator toolStripSeparator1;
		private Splitter splitter1;
		private Splitter splitterResultErrors;
		private TextBox textBoxErrors;
		private OpenFileDialog openFileDialog;
		private ToolStripButton toolStripButtonSaveAsTemplate;
		private SaveFileDialog saveFileDialog;
		private Panel panelResultContainer;
		private ToolStripButton toolStripButtonConnection;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton toolStripButtonTranslate;
		private ToolStripButton toolStripButtonOptions;
		private ToolStripButton toolStripButtonPrint;
		private ToolStripButton toolStripButtonSave;
		private PrintDialog printDialog;

		/// <summary>
		/// Order matters here. The language is set before LoadStrings so translated texts appear,
		/// and the connection string must be settled here because MainWindow_Load only opens what
		/// is stored on _database.
		/// </summary>
		public MainWindow(string cmdLoginName, string cmdPassword, bool translate)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // only base language
            NameValueCollection lngSect = new NameValueCollection();
            // A failure to read the language section is reported but not fatal: lngSect stays an
            // empty collection and the code falls back to EN.
            try { lngSect = ConfigurationXml.GetSection(_database, "Language"); } catch (Exception exc) { ExtendedMessageBox.Exception(exc, this); }
            try
            {
                // Both translation managers get the same language code, matched by Code. If no
                // definition matches, the active language is left unchanged.
                string languageCode = "EN";
                if (lngSect["Language"] != null) languageCode = lngSect["Language"];

                foreach (RALLARIO.Winform.Translations.LanguageDefinition ld in TranslationManager.Manager.LanguageDefinitionCollection)
                    if (ld.Code == languageCode)
                    {
                        TranslationManager.Manager.ActiveLanguage = ld;
                        break;
                    }

                foreach (RALLARIO.Winform.Translations.LanguageDefinition ld in VallaFen.Utils.TranslationManager.Manager.LanguageDefinitionCollection)
                    if (ld.Code == languageCode)
                    {
                        VallaFen.Utils.TranslationManager.Manager.ActiveLanguage = ld;
                        break;
                    }
            } catch { }
            lngSect.Clear();

			// register global event for translation manager
			TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
			LoadStrings();
		
            // With translation disabled the translate button is hidden, so
            // toolStripButtonTranslate_Click can only run when translation was requested.
            if (translate)
            {
                TranslationManager.Manager.TranslationEnabled = true;
                VallaFen.Utils.TranslationManager.Manager.TranslationEnabled = true;
            }
            else this.toolStripButtonTranslate.Visible = false;

			_cmdLoginName = cmdLoginName;
			_cmdLoginPassword = cmdPassword;

            NameValueCollection databaseSection = ConfigurationXml.GetSection(_database, "Database");

            // Keys are LastServer_ plus the index in two hex digits, so i from 0 to 99 probes
            // LastServer_00 up to LastServer_63. Gaps are tolerated because each key is checked on
            // its own.
            for (int i = 0; i < 100; i++)
            {
                if (databaseSection[string.Format("LastServer_{0}", i.ToString("X2"))] != null)
                {
                    // A stored value looks like $ServerName=SRV1$ConnectionString=Data
                    // Source=SRV1;... and splitting on both markers turns it into the name and the
                    // connection string. Any other shape, giving a count other than two, is
                    // skipped.
                    string[] server = databaseSection[string.Format("LastServer_{0}", i.ToString("X2"))].Split(new string[] { "$ServerName=", "$ConnectionString=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (server.Length == 2)
                    {
                        string name, value;
                        name = server[0];
                        value = server[1];
                        // Only the first entry for a server name is kept, so duplicate names in
                        // the configuration do not make Add throw.
                        if (!_lastServers.TryGetValue(name, out value))
                        {
                            _lastServers.Add(server[0], server[1]);
                        }
                    }
                }
            }

            if (databaseSection["ConnectionString"] != null)
            {
                _database.ConnectionString = databaseSection["ConnectionString"];
            }

            // Without a stored connection string the user picks a server. Cancelling leaves it
            // empty, which MainWindow_Load reports before closing the window.
            if (_database.ConnectionString.Length == 0)
            {
                string connectionString = SelectSQLServerDlg.SelectServer1(_lastServers);
                if (connectionString != "")
                    _database.ConnectionString = connectionString;
            }
        }

		/// <summary>
		/// Keeps the second translation manager in step with the first by matching the new language
		/// code, then reloads this form's strings.
		/// </summary>
		private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
		{
			foreach (RALLARIO.Winform.Translations.LanguageDefinition ld in VallaFen.Utils.TranslationManager.Manager.LanguageDefinitionCollection)
				if (ld.Code == TranslationManager.Manager.ActiveLanguage.Code)
				{
					VallaFen.Utils.TranslationManager.Manager.ActiveLanguage = ld;
					break;
				}

			LoadStrings();
		}

		#region ITranslatable Members
		/// <summary>
		/// Returns the translatable names of this form minus the form's own name and the translate
		/// button. On failure an error box is shown and an empty collection is returned.
		/// </summary>
		public NameValueCollection GetNames()
		{
			NameValueCollection coll = new NameValueCollection();
			try
			{
				coll = TranslationManager.GetNames(this);
				coll.Remove(this.Name);
                coll.Remove(this.toolStripButtonTranslate.Name);
			}
			catch (Exception exc)
			{
				System.Windows.Forms.MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return coll;
		}

		/// <summary>
		/// Reloads this form's texts and the shared dialog texts. It is called from the
		/// constructor, on Load and after every language change.
		/// </summary>
		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);

			DiaText ditx = new DiaText();
			ditx.LoadStrings();
		}
		#endregion

		/// <summary>
		/// Runs connection, login, rights and version checks in that order. Each failing step shows
		/// a message and calls Close, which does not leave this method, so the configuration and
		/// reporter setup at the end still run.
		/// </summary>
		private void MainWindow_Load(object sender, EventArgs e)
		{
			LoadStrings();

			bool opened = false;

			try
			{
				this.Cursor = Cursors.WaitCursor;
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				// An empty connection string here means the server selection was cancelled or
				// nothing was stored.
				if (_database.ConnectionString == string.Empty)
				{
					ExtendedMessageBox.Show(rsNoDatabase, DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, true, false, false, this);
					this.Close();

					return;
				}

				_database.Open();
				opened = true;
			}
			catch (Exception exc)
			{
				ExtendedMessageBox.Exception(exc, this);

				// Clearing the connection string means FormClosing stores an empty one, so the
				// next start asks for a server again instead of reusing the one that failed to
				// open.
				_database.ConnectionString = string.Empty;

				this.Close();
			}
			finally
			{
				this.Cursor = Cursors.Default;
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}

			if (opened)
			{
				// A failed command-line login is expected to leave LoggedInUser null, which the
				// next check turns into the interactive login dialog.
				if (_cmdLoginName != string.Empty)
					_database.LoggedInUser = _database.Login(_cmdLoginName, _cmdLoginPassword);

				if (_database.LoggedInUser == null)
				{
					LoginDlg dlg = new LoginDlg(this.Icon);
					_database.LoggedInUser = dlg.Login(_database);
				}

				if (_database.LoggedInUser != null)
				{
					try { _database.MarkLogin(); }
					catch (Exception exc) { ExtendedMessageBox.Exception(exc, this); }

                    // Only administrators or archive operators may continue.
                    if (!(_database.LoggedInUser.IsAdministrator() || _database.LoggedInUser.IsArchiveOperator()))
					{
						ExtendedMessageBox.Warning(rsNoRight, this);
						this.Close();
					}
					else if (_database.Version >= 64)
					{						
						this.Cursor = Cursors.WaitCursor;
						System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

						try
						{
						}
						finally
						{
							this.Cursor = Cursors.Default;
							System.Windows.Forms.Cursor.Current = Cursors.Default;
						}
					}
					else
					{
						// Databases older than version 64 are refused and the window closes.
						ExtendedMessageBox.Warning(rsDBVersionMin64, this);
						this.Close();
					}
				}
				else
				{
					ExtendedMessageBox.Warning(rsNoRight, this);
					this.Close();
				}
			}

			// Window settings, remembered paths and printer options are read from this form's own
			// section. Each GetValue keeps the current field value when the key is missing.
			NameValueCollection appSettings = ConfigurationXml.GetSection(this, this.Name);
			ConfigurationXml.LoadConfiguration(this);
			_lastFileName = (string)ConfigurationXml.GetValue(appSettings, "LastFileName", _lastFileName);
			_lastExportDir = (string)ConfigurationXml.GetValue(appSettings, "LastExportDir", _lastExportDir);
			_defaultPrinter = (string)ConfigurationXml.GetValue(appSettings, "DefaultPrinter", _defaultPrinter);
			_lastUsedPrinter = (string)ConfigurationXml.GetValue(appSettings, "LastUsedPrinter", _lastUsedPrinter);
			_showPrinterSelectionDialog = (bool)ConfigurationXml.GetValue(appSettings, "ShowPrinterSelectionDialog", _showPrinterSelectionDialog);

			// The reporter is built from the connection string as it stands after the checks
			// above.
			_reporter = new RALLARIO.SQLReporter.Reporter(_database.ConnectionString);

			// A fresh template is wired to the reporter's dictionary lookup and marked unchanged,
			// so closing right away asks nothing.
			templateControl.Template = new Template(rsNewTemplate);
			templateControl.Template.GetItemsDictionary += new VariableSelectId.ItemsDictionaryEventHandler(_reporter.GetDictionary);
			templateControl.ValuesChanged += new ValuesChangeEventHanlder(TemplateControl_ValuesChanged);
			templateControl.Changed = false;
			this.Text = this.GetTitle(string.Empty);
		}

		/// <summary>
		/// Marks the title with an asterisk on every edit. Save is enabled only when the template
		/// already has a file, since a new one must go through Save As.
		/// </summary>
		void TemplateControl_ValuesChanged(object sender)
		{
			this.Text = GetTitle(_usedFileName, true);

			if (_usedFileName != string.Empty)
				toolStripButtonSaveTemplate.Enabled = true;
		}

		/// <summary>
		/// Cancel or a failed save keeps the window open and returns before any settings are
		/// written, so a cancelled close saves nothing.
		/// </summary>
		private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (templateControl.Changed)
			{
				DialogResult rslt = ExtendedMessageBox.Show(rsSaveOnExit, DiaText.QUESTION, MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, true, false, false, this);

				if (rslt == DialogResult.Cancel)
				{
					e.Cancel = true;

					return;
				}
				else if ((rslt == DialogResult.Yes) && (!SaveTemplate()))
				{
					e.Cancel = true;

					return;
				}
			}

			// The form section gets window layout from AppendConfiguration plus the remembered
			// paths and printer options.
			NameValueCollection appSettings = new NameValueCollection();
			appSettings = ConfigurationXml.AppendConfiguration(appSettings, this);
			ConfigurationXml.SetValue(appSettings, "LastFileName", _lastFileName);
			ConfigurationXml.SetValue(appSettings, "LastExportDir", _lastExportDir);
			ConfigurationXml.SetValue(appSettings, "DefaultPrinter", _defaultPrinter);
			ConfigurationXml.SetValue(appSettings, "LastUsedPrinter", _lastUsedPrinter);
			ConfigurationXml.SetValue(appSettings, "ShowPrinterSelectionDialog", _showPrinterSelectionDialog);
			ConfigurationXml.SetSection(this, this.Name, appSettings);
			appSettings.Clear();

			// The language code goes into the database-scoped Language section, which the
			// constructor reads on the next start.
			if (TranslationManager.Manager.ActiveLanguage != null)
				appSettings.Add("Language", TranslationManager.Manager.ActiveLanguage.Code);
			ConfigurationXml.SetSection(_database, "Language", appSettings);
			appSettings.Clear();

            if (_changeSQLServer)
            {
                appSettings.Add("ConnectionString", "");
            }
            else
            {
                appSettings.Add("ConnectionString", _database.ConnectionString);                
            }

            // Servers are renumbered from 00 in dictionary order, so keys read with gaps are
            // written back contiguous; entries found at 00 and 05 come back as 00 and 01.
            int i = 0;
            foreach (KeyValuePair<string, string> pair in _lastServers)
            {
                appSettings.Add(string.Format("LastServer_{0}", i.ToString("X2")), string.Format("$ServerName={0}$ConnectionString={1}", pair.Key, pair.Value));
                i++;
            }

            ConfigurationXml.SetSection(_database, "Database", appSettings);
		}

		/// <summary>
		/// Uses the same save prompt as on close; Cancel or a failed save aborts the open.
		/// </summary>
		private void toolStripButtonOpenTemplate_Click(object sender, EventArgs e)
		{
			if (templateControl.Changed)
			{
				DialogResult rslt = ExtendedMessageBox.Show(rsSaveOnOpen, DiaText.QUESTION, MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, true, false, false, this);

				if (rslt == DialogResult.Cancel) return;
				else if ((rslt == DialogResult.Yes) && (!SaveTemplate())) return;
			}

			openFileDialog.Filter = string.Format("{0} ({1})|{1}", "XML files", "*.xml");

			if (_lastFileName != string.Empty)
			{
				openFileDialog.FileName = _lastFileName;
				openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(_lastFileName);
			}
			else
			{
				openFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// The new template is fully loaded and wired to the reporter before it
					// replaces the current one, so a broken file leaves the editor and the bound
					// file name untouched.
					XmlDocument xmlDoc = new XmlDocument();
					xmlDoc.Load(openFileDialog.FileName);

					Template tmp = new Template();
					tmp.GetItemsDictionary += new VariableSelectId.ItemsDictionaryEventHandler(_reporter.GetDictionary);
					tmp.LoadFromXml(xmlDoc.DocumentElement);

					templateControl.Template = tmp;

					_lastFileName = openFileDialog.FileName;
					_usedFileName = _lastFileName;
					this.Text = GetTitle(_usedFileName);
					toolStripButtonSaveTemplate.Enabled = false;
					templateControl.Changed = false;
				}
				catch (Exception exc)
				{
					ExtendedMessageBox.Exception(exc, this);
				}
			}
		}

		private string GetTitle(string fileName)
		{
			return GetTitle(fileName, false);
		}
		/// <summary>
		/// Builds title, server, user and file separated by bars, with a trailing asterisk when
		/// edited, for example APS Administrator.Reporter | SRV1 | admin | report.xml* for an
		/// edited report.xml. Empty parts show the fallback texts.
		/// </summary>
		private string GetTitle(string fileName, bool edited)
		{
			string sUser = string.Empty;
			if ((_database != null) && (_database.LoggedInUser != null))
				sUser = _database.LoggedInUser.ToString();

			// only server name in connection string
			string server = string.Empty;
			// Only the Data Source part of the connection string is shown in the title, never the
			// rest of the string.
			if ((_database != null) && (_database.Connection != null))
			{
				SqlConnectionStringBuilder bld = new SqlConnectionStringBuilder(_database.ConnectionString);
				server = bld.DataSource;
			}

			return string.Format("{0} | {1} | {2} | {3}{4}", rsTitle, 
				string.IsNullOrEmpty(server) ? rsNoSqlConnection : server,
				string.IsNullOrEmpty(sUser) ? rsNoLoggedInUser : sUser,
				string.IsNullOrEmpty(fileName) ? rsNoFileSelected : System.IO.Path.GetFileName(fileName),
				edited ? "*" : string.Empty);
		}
        
		private void toolStripButtonSaveTemplate_Click(object sender, EventArgs e)
		{
			SaveTemplate();
		}

		/// <summary>
		/// Writes to the bound file when there is one and otherwise defers to SaveTemplateAs. The
		/// return value tells the close and open prompts whether they may go on.
		/// </summary>
		private bool SaveTemplate()
		{
			if (_usedFileName != string.Empty)
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.AppendChild(templateControl.Template.SaveToXml(doc));
					doc.Save(_usedFileName);

					this.Text = GetTitle(_usedFileName);
					toolStripButtonSaveTemplate.Enabled = false;
					templateControl.Changed = false;

					return true;
				}
				catch (Exception exc)
				{
					ExtendedMessageBox.Exception(exc, this);

					return false;
				}
			}
			else
			{
				return this.SaveTemplateAs();
			}
		}

		/// <summary>
		/// Every run clears old grids and messages first. Any exception puts the message and stack
		/// trace into the error box and disables export.
		/// </summary>
		private void toolStripButtonExecuteTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				panelResultContainer.Controls.Clear();
				textBoxErrors.Text = string.Empty;

				if (templateControl.Template != null)
				{
					// Only DataSet items with at least one table produce grids; other result
					// objects are ignored here.
					List<object> result = _reporter.ExecuteTemplate(templateControl.Template);

					foreach (object item in result)
					{
						if ((item is DataSet) && ((item as DataSet).Tables.Count > 0))
						{
							for (int i = 0; i < (item as DataSet).Tables.Count; i++)
							{
								// Creates one panel per table. With three tables in a 300 pixel
								// container, the first two are docked to the top at 100 pixels
								// each and the last fills the rest.
								Panel pnlResult = new Panel();
								DataGridView dgvResult = new DataGridView();
								dgvResult.Dock = DockStyle.Fill;
								pnlResult.Controls.Add(dgvResult);
								dgvResult.DataSource = (item as DataSet).Tables[i];
								dgvResult.ReadOnly = true;
								dgvResult.ScrollBars = ScrollBars.Both;
								dgvResult.AllowUserToAddRows = false;
								textBoxErrors.Text += "\r\n" + (item as DataSet).Tables[i].Rows.Count.ToString() + " rows";

								// Sorting is turned off in every column, so the displayed order
								// stays the table's row order that GetHtmlResult writes out.
								foreach (var dgvCol in dgvResult.Columns)
								{
									(dgvCol as DataGridViewColumn).SortMode = DataGridViewColumnSortMode.NotSortable;
								}

								if (i == (item as DataSet).Tables.Count - 1)
								{
									pnlResult.Dock = DockStyle.Fill;
								}
								else
								{
									pnlResult.Dock = DockStyle.Top;
									pnlResult.Height = (panelResultContainer.Height / (item as DataSet).Tables.Count);
								}

								panelResultContainer.Controls.Add(pnlResult);
								// BringToFront puts each new panel first in the Controls
								// collection. Docking then places the first table at the top and
								// lets the last, fill-docked panel take the remaining space, and
								// GetInput sees the grids in reverse order.
								pnlResult.BringToFront();
							}

							// Export buttons are enabled once any table is shown; a later
							// exception in the same run disables them again.
							this.EnableExport();
						}
					}
				} 
			}
			catch (Exception exc)
			{
				textBoxErrors.Text = exc.Message + "\r\n" + exc.StackTrace;

				this.DisableExport();
			}
		}

		/// <summary>
		/// Save and print share one enabled state because both read the grids now in the result
		/// panel.
		/// </summary>
		private void DisableExport()
		{
			toolStripButtonSave.Enabled = false;
			toolStripButtonPrint.Enabled = false;
		}

		private void EnableExport()
		{
			toolStripButtonSave.Enabled = true;
			toolStripButtonPrint.Enabled = true;
		}

		private void toolStripButtonSaveAsTemplate_Click(object sender, EventArgs e)
		{
			SaveTemplateAs();
		}

		/// <summary>
		/// Seeds the dialog with the bound file, else the last used one, else the desktop. On
		/// success the chosen file becomes the bound file; a cancelled dialog returns false so
		/// callers abort.
		/// </summary>
		private bool SaveTemplateAs()
		{
			saveFileDialog.Filter = string.Format("{0} ({1})|{1}", "XML file", "*.xml");

			string sFileName = _usedFileName == string.Empty ? _lastFileName : _usedFileName;

			if (sFileName != string.Empty)
			{
				saveFileDialog.FileName = sFileName;
				saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(sFileName);
			}
			else
			{
				saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
			}

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					XmlDocument doc = new XmlDocument();
					doc.AppendChild(templateControl.Template.SaveToXml(doc));
					doc.Save(saveFileDialog.FileName);

					_lastFileName = saveFileDialog.FileName;
					_usedFileName = _lastFileName;
					this.Text = GetTitle(_usedFileName);
					toolStripButtonSaveTemplate.Enabled = false;
                    templateControl.Changed = false;

					return true;
				}
				catch (Exception exc)
				{
					ExtendedMessageBox.Exception(exc, this);

					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// F5 reaches this handler even when a child control has focus, because KeyPreview is set
		/// in InitializeComponent.
		/// </summary>
		private void MainWindow_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
				toolStripButtonExecuteTemplate_Click(this, EventArgs.Empty);
		}

		/// <summary>
		/// The form does not reconnect in place: it closes with _changeSQLServer set, and the next
		/// start asks for a server.
		/// </summary>
		private void toolStripButtonConnection_Click(object sender, EventArgs e)
		{
			if (DialogResult.Yes == ExtendedMessageBox.Show(rsChangeServer, rsChangeServerTitle, MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, true, false, false, this))
			{
				_changeSQLServer = true;
				this.Close();
			}
		}

		/// <summary>
		/// Runs the translation manager over this form and over new, never displayed instances of
		/// the dialog text holders, the template control and the variable control.
		/// </summary>
		private void toolStripButtonTranslate_Click(object sender, EventArgs e)
		{
			if (TranslationManager.Manager.TranslationEnabled)
			{
                TranslationManager.Manager.Translate(this);

                DiaText diaTxt = new DiaText();
                TranslationManager.Manager.Translate(diaTxt);

                VallaFen.Utils.DiaText diaTxtUtils = new VallaFen.Utils.DiaText();
                VallaFen.Utils.TranslationManager.Manager.Translate(diaTxtUtils);

                RALLARIO.SQLReporter.Controls.TemplateControl template = new TemplateControl();
                TranslationManager.Manager.Translate(template);

                VariableControl vc = new VariableControl();
                TranslationManager.Manager.Translate(vc);
			}
		}

		/// <summary>
		/// Printer choices are copied back only on OK, and they persist through the form's
		/// configuration section on close.
		/// </summary>
		private void toolStripButtonOptions_Click(object sender, EventArgs e)
		{
			EnvironmentSettingDialog dlg = new EnvironmentSettingDialog();
			dlg.ShowPrinterSelectionDialog = _showPrinterSelectionDialog;
			dlg.SelectedPrinter = _defaultPrinter;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_defaultPrinter = dlg.SelectedPrinter;
				_showPrinterSelectionDialog = dlg.ShowPrinterSelectionDialog;
				templateControl.LoadStrings();
			}
		}

		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			// The styled variant of the HTML is used for files. An empty string means no grids are
			// shown.
			string html = this.GetHtmlResult(GetInput(), true);

			if (html != string.Empty)
			{
				SaveFileDialog save = new SaveFileDialog();
				save.DefaultExt = ".html";
				save.Filter = DiaText.HTMLFilesFilter + "|*.html";

                // A missing or deleted export folder falls back to the documents folder.
                if ((_lastExportDir == string.Empty) || !Directory.Exists(_lastExportDir))
                {
                    save.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                else save.InitialDirectory = _lastExportDir;
                
                // The suggested name is the current time as yyyy-MM-dd HH-mm, a space and the
                // template name, with every character invalid in file names or paths removed. A
                // template named Sales/Q1 contributes SalesQ1.
                string filename = DateTime.Now.ToString("yyyy-MM-dd HH-mm") + " " + templateControl.Template.Name;
                string illegal = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
                Regex r = new Regex(string.Format("[{0}]", Regex.Escape(illegal)));
                string newFilename = r.Replace(filename, "");

				save.FileName = newFilename;
                if (save.ShowDialog() == DialogResult.OK)
				{
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						_lastExportDir = System.IO.Path.GetDirectoryName(save.FileName);

						// Encoding.Unicode writes UTF-16, and the false argument overwrites an
						// existing file.
						StreamWriter output = new StreamWriter(save.FileName, false, Encoding.Unicode, 1024);
						output.Write(html);
						output.Close();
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
			else
			{
				ExtendedMessageBox.Show(rsNoResultData, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1, false, false, false, this);				
			}
		}

		/// <summary>
		/// Printing is asynchronous. The compact HTML is loaded into an off-screen WebBrowser, and
		/// the actual print happens in browser_DocumentCompleted once the document has loaded.
		/// </summary>
		private void toolStripButtonPrint_Click(object sender, EventArgs e)
		{
			try
			{
				var input = GetInput();
				string html = this.GetHtmlResult(input, false);

                WebBrowser wb = new WebBrowser();
                wb.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(browser_DocumentCompleted);
                wb.DocumentText = html;
                
                Cursor.Current = Cursors.Default;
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

		/// <summary>
		/// Sets the page header and footer, then picks the printer: with the dialog, preset to the
		/// last used printer or else the default; without it, the configured default.
		/// WebBrowser.Print takes no printer argument, so the chosen printer is made the Windows
		/// default first. The browser is unhooked and disposed after a print or a cancelled dialog.
		/// </summary>
		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			try
			{
                SetIEHeaderAndFooter(_ieHeader, _ieFooter);
				if (_showPrinterSelectionDialog)
				{
					if (_lastUsedPrinter != string.Empty)
					{
						printDialog.PrinterSettings.PrinterName = _lastUsedPrinter;
					}
					else
					{
						printDialog.PrinterSettings.PrinterName = _defaultPrinter;
					}

					if (printDialog.ShowDialog() == DialogResult.OK)
					{
						_lastUsedPrinter = printDialog.PrinterSettings.PrinterName;
						SetDefaultPrinter(_lastUsedPrinter);
						(sender as WebBrowser).Print();
					}
				}
				else
				{
					SetDefaultPrinter(_defaultPrinter);
					(sender as WebBrowser).Print();
				}

				(sender as WebBrowser).DocumentCompleted -= browser_DocumentCompleted;
				(sender as WebBrowser).Dispose();
			}
			catch (Exception exc)
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(exc.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Writes the header and footer values of the Internet Explorer page setup key, trying the
		/// current user first and the local machine second. When neither key opens for writing it
		/// does nothing.
		/// </summary>
		public static void SetIEHeaderAndFooter(string header, string footer)
		{
			String IE_PageSetupKey = "Software\\\\Microsoft\\\\Internet Explorer\\\\PageSetup";

			RegistryKey IE_main_key = Registry.CurrentUser.OpenSubKey(IE_PageSetupKey, true);
			if (IE_main_key == null)
			{
				try { IE_main_key = Registry.LocalMachine.OpenSubKey(IE_PageSetupKey, true); }
				catch (System.Security.SecurityException) { }
				catch (UnauthorizedAccessException) { }
			}
			if (IE_main_key == null)
				return;

            IE_main_key.SetValue("header", header);
            IE_main_key.SetValue("footer", footer);

            IE_main_key.Close();
		}
        
        /// <summary>
        /// Searches WMI Win32_Printer instances for a name matching case-insensitively and makes
        /// the first match the system default printer. It returns false when no printer matches, a
        /// result the callers here do not check.
        /// </summary>
        public static bool SetDefaultPrinter(string defaultPrinter)
        {
            using (ManagementObjectSearcher managementObjectSearch = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            {
                using (ManagementObjectCollection printers = managementObjectSearch.Get())
                    foreach (ManagementObject printer in printers)
                    {
                        if (string.Compare(printer["Name"].ToString(), defaultPrinter, true) == 0)
                        {
                            printer.InvokeMethod("SetDefaultPrinter", null, null);
                            return true;
                        }
                    }
            }

            return false;
        }

		/// <summary>
		/// Collects the grids from the result panels in Controls order, which after BringToFront is
		/// last table first. An empty list means nothing is displayed.
		/// </summary>
		private List<DataGridView> GetInput()
		{
			List<DataGridView> inputDto = new List<DataGridView>();

			if (panelResultContainer.Controls.Count > 0)
			{
				foreach (Control ctrPanel in panelResultContainer.Controls)
				{
					if (ctrPanel is Panel)
					{
						foreach (Control ctrGrid in (ctrPanel as Panel).Controls)
						{
							if (ctrGrid is DataGridView)
							{
								inputDto.Add(ctrGrid as DataGridView);
							}
						}
					}
				}
			}

			return inputDto;
		}

		/// <summary>
		/// Returns an empty string when there are no grids. useVisual selects the larger, coloured,
		/// full-width style used for saved files; otherwise a compact style is used for print.
		/// </summary>
		private string GetHtmlResult(List<DataGridView> input, bool useVisual)
		{
			if (input.Count > 0)
			{
				Cursor.Current = Cursors.WaitCursor;

				StringBuilder output = new StringBuilder();

				output.AppendLine(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Strict//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd"">");
				output.AppendLine(@"<html xmlns=""http://www.w3.org/1999/xhtml"" xml:lang=""cs"">");
				output.AppendLine(@"<head>");
				output.AppendLine(@"<meta http-equiv=""content-type"" content=""text/html; charset=utf-8"" />");
				output.AppendLine(string.Format(@"<title>{0}</title>", System.Net.WebUtility.HtmlEncode(templateControl.Template.Name)));
				output.AppendLine(@"<style type=""text/css"">");
				
				if (!useVisual)
				{
					output.AppendLine(@"body {font-family: sans-serif; font-size: 12px;}");
					output.AppendLine(@"strong {font-size: 14px; font-weight: strong;}");
					output.AppendLine(@"table {border-collapse: collapse;}");
					output.AppendLine(@"td {padding: 1px 2px 1px 2px;}");
				}
				else
				{
					output.AppendLine(@"body { font-family: sans-serif; font-size: 18px; }");
					output.AppendLine(@"table { text-align:left; border-collapse: collapse; width:100%; }");
					output.AppendLine(@"tr.header { background-color: #50BC85; color:#FFFFFF; }");
					output.AppendLine(@"td, th { padding-left:1%; }");
					output.AppendLine(@"tr.odd { background-color: #F5F5F5; }");
				}

				output.AppendLine(@"</style>");
				output.AppendLine(@"</head>");
				output.AppendLine(@"<body>");

				// Walking from the end restores the table order reversed by GetInput, and each
				// table is followed by a line break.
				for (int i = input.Count - 1 ; i >= 0 ; i--)
				{
					output.AppendLine(@"<table>");

					string row = @"<tr class=""header"">";

					for (int j = 0 ; j < input[i].Columns.Count ; j++)
					{
						// Header texts and cell values are HTML-encoded, so values containing < or
						// & do not break the markup.
						row += string.Format(@"<th>{0}</th>", System.Net.WebUtility.HtmlEncode(input[i].Columns[j].HeaderText));
					}

					row += @"</tr>";
					output.AppendLine(row);

					// Rows come from the grid's DataTable rather than its cells. Rows with an even
					// index, the first, third and so on, get the shaded odd class.
					for (int j = 0 ; j < (input[i].DataSource as DataTable).Rows.Count ; j++)
					{
						row = (j % 2 == 0) ? @"<tr class=""odd"">" : @"<tr>";

						foreach (object o in (input[i].DataSource as DataTable).Rows[j].ItemArray)
						{
							row += string.Format(@"<td>{0}</td>", System.Net.WebUtility.HtmlEncode(o.ToString()));
						}

						row += @"</tr>";
						output.AppendLine(row);
					}

					output.AppendLine(@"</table>");
					output.AppendLine(@"<br/>");
				}

				output.AppendLine(@"</body>");
				output.AppendLine(@"</html>");

				return output.ToString();
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Disposes the designer component container before the base form.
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
		/// Builds the designer layout: template editor on the left, result panel, splitter and
		/// error box on the right, and the toolbar. The save-template, print and export-save
		/// buttons start disabled.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.tabControlContainer = new System.Windows.Forms.TabControl();
			this.tabPageDataSet = new System.Windows.Forms.TabPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.templateControl = new RALLARIO.SQLReporter.Controls.TemplateControl();
			this.panelResultContainer = new System.Windows.Forms.Panel();
			this.splitterResultErrors = new System.Windows.Forms.Splitter();
			this.textBoxErrors = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonConnection = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonOpenTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSaveTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSaveAsTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonExecuteTemplate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonTranslate = new System.Windows.Forms.ToolStripButton();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.tabControlContainer.SuspendLayout();
			this.tabPageDataSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlContainer
			// 
			this.tabControlContainer.Controls.Add(this.tabPageDataSet);
			this.tabControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlContainer.Location = new System.Drawing.Point(0, 0);
			this.tabControlContainer.Name = "tabControlContainer";
			this.tabControlContainer.SelectedIndex = 0;
			this.tabControlContainer.Size = new System.Drawing.Size(1036, 436);
			this.tabControlContainer.TabIndex = 17;
			// 
			// tabPageDataSet
			// 
			this.tabPageDataSet.Controls.Add(this.splitContainer1);
			this.tabPageDataSet.Controls.Add(this.toolStrip1);
			this.tabPageDataSet.Location = new System.Drawing.Point(4, 22);
			this.tabPageDataSet.Name = "tabPageDataSet";
			this.tabPageDataSet.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageDataSet.Size = new System.Drawing.Size(1028, 410);
			this.tabPageDataSet.TabIndex = 1;
			this.tabPageDataSet.Text = "Data set definitions";
			this.tabPageDataSet.UseVisualStyleBackColor = true;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(3, 28);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.templateControl);
			this.splitContainer1.Panel2.Controls.Add(this.panelResultContainer);
			this.splitContainer1.Panel2.Controls.Add(this.splitterResultErrors);
			this.splitContainer1.Panel2.Controls.Add(this.textBoxErrors);
			this.splitContainer1.Panel2.Controls.Add(this.splitter1);
			this.splitContainer1.Size = new System.Drawing.Size(1022, 379);
			this.splitContainer1.SplitterDistance = 340;
			this.splitContainer1.TabIndex = 0;
			// 
			// templateControl
			// 
			this.templateControl.Changed = false;
			this.templateControl.DesignMode = false;
			this.templateControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.templateControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.templateControl.Location = new System.Drawing.Point(0, 0);
			this.templateControl.Name = "templateControl";
			this.templateControl.Size = new System.Drawing.Size(340, 379);
			this.templateControl.TabIndex = 0;
			this.templateControl.Template = null;
			// 
			// panelResultContainer
			// 
			this.panelResultContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelResultContainer.Location = new System.Drawing.Point(3, 0);
			this.panelResultContainer.Name = "panelResultContainer";
			this.panelResultContainer.Size = new System.Drawing.Size(675, 279);
			this.panelResultContainer.TabIndex = 6;
			// 
			// splitterResultErrors
			// 
			this.splitterResultErrors.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterResultErrors.Location = new System.Drawing.Point(3, 279);
			this.splitterResultErrors.Name = "splitterResultErrors";
			this.splitterResultErrors.Size = new System.Drawing.Size(675, 3);
			this.splitterResultErrors.TabIndex = 5;
			this.splitterResultErrors.TabStop = false;
			// 
			// textBoxErrors
			// 
			this.textBoxErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxErrors.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBoxErrors.Font = new System.Drawing.Font("Consolas", 9.75F);
			this.textBoxErrors.Location = new System.Drawing.Point(3, 282);
			this.textBoxErrors.Multiline = true;
			this.textBoxErrors.Name = "textBoxErrors";
			this.textBoxErrors.Size = new System.Drawing.Size(675, 97);
			this.textBoxErrors.TabIndex = 4;
			this.textBoxErrors.WordWrap = false;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 379);
			this.splitter1.TabIndex = 0;
			this.splitter1.TabStop = false;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripButtonConnection,
			this.toolStripButtonOptions,
			this.toolStripSeparator2,
			this.toolStripButtonOpenTemplate,
			this.toolStripButtonSaveTemplate,
			this.toolStripButtonSaveAsTemplate,
			this.toolStripSeparator1,
			this.toolStripButtonExecuteTemplate,
			this.toolStripButtonPrint,
			this.toolStripButtonSave,
			this.toolStripButtonTranslate});
			this.toolStrip1.Location = new System.Drawing.Point(3, 3);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1022, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonConnection
			// 
			this.toolStripButtonConnection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonConnection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnection.Image")));
			this.toolStripButtonConnection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonConnection.Name = "toolStripButtonConnection";
			this.toolStripButtonConnection.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonConnection.Text = "Change SQL connection...";
			this.toolStripButtonConnection.Click += new System.EventHandler(this.toolStripButtonConnection_Click);
			// 
			// toolStripButtonOptions
			// 
			this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOptions.Image = Properties.Resources.help;
			this.toolStripButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonOptions.Name = "toolStripButtonOptions";
			this.toolStripButtonOptions.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonOptions.Text = "Program options...";
			this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonOpenTemplate
			// 
			this.toolStripButtonOpenTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpenTemplate.Image = Properties.Resources.folder_16;
			this.toolStripButtonOpenTemplate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonOpenTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonOpenTemplate.Name = "toolStripButtonOpenTemplate";
			this.toolStripButtonOpenTemplate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonOpenTemplate.Text = "Open template...";
			this.toolStripButtonOpenTemplate.Click += new System.EventHandler(this.toolStripButtonOpenTemplate_Click);
			// 
			// toolStripButtonSaveTemplate
			// 
			this.toolStripButtonSaveTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSaveTemplate.Enabled = false;
			this.toolStripButtonSaveTemplate.Image = Properties.Resources.disk_16;
			this.toolStripButtonSaveTemplate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonSaveTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSaveTemplate.Name = "toolStripButtonSaveTemplate";
			this.toolStripButtonSaveTemplate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSaveTemplate.Text = "Save template";
			this.toolStripButtonSaveTemplate.Click += new System.EventHandler(this.toolStripButtonSaveTemplate_Click);
			// 
			// toolStripButtonSaveAsTemplate
			// 
			this.toolStripButtonSaveAsTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSaveAsTemplate.Image = Properties.Resources.disk_16_save_as;
			this.toolStripButtonSaveAsTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSaveAsTemplate.Name = "toolStripButtonSaveAsTemplate";
			this.toolStripButtonSaveAsTemplate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSaveAsTemplate.Text = "Save template as...";
			this.toolStripButtonSaveAsTemplate.Click += new System.EventHandler(this.toolStripButtonSaveAsTemplate_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonExecuteTemplate
			// 
			this.toolStripButtonExecuteTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonExecuteTemplate.Image = Properties.Resources.GT_Play_16;
			this.toolStripButtonExecuteTemplate.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonExecuteTemplate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonExecuteTemplate.Name = "toolStripButtonExecuteTemplate";
			this.toolStripButtonExecuteTemplate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonExecuteTemplate.Text = "Execute and display result";
			this.toolStripButtonExecuteTemplate.Click += new System.EventHandler(this.toolStripButtonExecuteTemplate_Click);
			// 
			// toolStripButtonPrint
			// 
			this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPrint.Enabled = false;
			this.toolStripButtonPrint.Image = Properties.Resources.printer_16;
			this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPrint.Name = "toolStripButtonPrint";
			this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPrint.Text = "Print displayed result...";
			this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Enabled = false;
			this.toolStripButtonSave.Image = Properties.Resources.disk_16_color;
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSave.Text = "Save displayed result...";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripButtonTranslate
			// 
			this.toolStripButtonTranslate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTranslate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTranslate.Image")));
			this.toolStripButtonTranslate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTranslate.Name = "toolStripButtonTranslate";
			this.toolStripButtonTranslate.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonTranslate.Text = "Translate...";
			this.toolStripButtonTranslate.Click += new System.EventHandler(this.toolStripButtonTranslate_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "template.xml";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.FileName = "template.xml";
			// 
			// printDialog
			// 
			this.printDialog.UseEXDialog = true;
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1036, 436);
			this.Controls.Add(this.tabControlContainer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "MainWindow";
			this.Text = rsTitle;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWindow_KeyDown);
			this.tabControlContainer.ResumeLayout(false);
			this.tabPageDataSet.ResumeLayout(false);
			this.tabPageDataSet.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// User-facing messages for the dialogs above. Being static and not readonly, their values
		/// can be replaced at run time, unlike the const texts near the top.
		/// </summary>
		[Translatable]
		private static string rsNewTemplate = "New template";
		[Translatable]
		private static string rsNoRight = "You do not have sufficient rights to use the program.";
		[Translatable]
		private static string rsNoDatabase = "No SQL Server selected, the program will be closed.";
		[Translatable]
		private static string rsDBVersionMin64 = "Minimal DB version 64 is required, the program will be closed.";
		[Translatable]
		private static string rsChangeServer = "Do you want to change the current SQL Server connection? The program will be closed.";
		[Translatable]
		private static string rsChangeServerTitle = "Change SQL Server";
		[Translatable]
		private static string rsSaveOnExit = "Your template contains unsaved changes. Do you want to save them before exiting?";
		[Translatable]
		private static string rsNoResultData = "The result does not contain any data.";
		[Translatable]
		private static string rsSaveOnOpen = "Your template contains unsaved changes. Do you want to save them before opening another template?";
	}
}
