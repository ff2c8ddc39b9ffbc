/*
 * Hosts a card designer control together with a panel for binding the card to a database query,
 * and manages language, connection, login and per-user settings around it. The constructor forces
 * English and reads command-line arguments. Load picks the language and connection string from
 * configuration. Shown then calls Login, which opens the database, checks its version and user
 * rights, and only then connects the designer control and subscribes to its events. FormClosing
 * offers to save, writes the user settings back and unsubscribes those events.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Configuration;
using VallaFen.Dialogs;
using VallaFen.Database;
using VallaFen.Core;
using SelriVex.CardDesigner;
using System.Drawing;
using System.Globalization;

namespace SelriVex.Designers
{
public partial class MainWindow : System.Windows.Forms.Form, RALLARIO.Winform.Translations.ITranslatable
{
	/// <summary>
	/// Stays null until Login opens a connection, and is set back to null if opening throws;
	/// GetTitle dereferences it and its logged-in user.
	/// </summary>
	private VallaFen.Database.IDDatabase _database = null;
	/// <summary>
	/// Set only when the designer asks to change server; FormClosing then stores an empty
	/// connection string so the next start goes to server selection.
	/// </summary>
	private bool _changeSqlServer = false;

	/// <summary>
	/// {0} receives the database version; Login shows this when the version is below 67.
	/// </summary>
	[Translatable]
	private static string rsDatabaseVersionError = "Minimal required version of the database is 67 (current version = {0}).";

	[Translatable]
	private static string rsInsufficientRights = "Insufficient rights";

	[Translatable]
	private static string rsChanged = " * [Changed]";

	[Translatable]
	private static string rsUnsavedChanges = "The from contains unsaved changes. Do you want to save them before exiting?";
	/// <summary>
	/// Used by GetTitle as the first part of the window caption.
	/// </summary>
	private static string rsCardDesigner = "APS Administrator Card Designer";

	#region Translating
	/// <summary>
	/// Starts from the names TranslationManager collects for this form and removes the form itself
	/// and the two arrow buttons from the returned collection.
	/// </summary>
	public NameValueCollection GetNames()
	{
		NameValueCollection col = TranslationManager.GetNames(this);
		col.Remove(this.Name);
		col.Remove(buttonNext.Name);
		col.Remove(buttonPrevious.Name);

		return col;
	}

	/// <summary>
	/// Reloads this form's strings, the shared DiaText captions used as message box titles, and
	/// then the designer control's own strings.
	/// </summary>
	public void LoadStrings()
	{
		TranslationManager.LoadStrings(this);
		TranslationManager.LoadStrings(new DiaText());
		designerControl.LoadStrings();
	}
	#endregion

	/// <summary>
	/// Empty means no known server; Login treats that as a reason to show server selection.
	/// </summary>
	private string _connectionString = string.Empty;
	/// <summary>
	/// Taken from the command line and cleared by Login after one login attempt.
	/// </summary>
	private string _cmdLoginName = string.Empty;
	private string _cmdLoginPassword = string.Empty;
	private string _defaultPrinter = string.Empty;
	/// <summary>
	/// Defaults to true and is overwritten from configuration in Load and by the options dialog.
	/// </summary>
	private bool _showPrinterSelectionDialog = true;
    #region Constructor

    /// <summary>
    /// Exactly two arguments are taken as login name and password, so {"admin","pw"} fills both
    /// fields while one or three arguments fill neither. The word "translate" in any position and
    /// any letter case turns on translation mode.
    /// </summary>
    public MainWindow(string[] args)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();

		//
		// Manager Configuration
		//
		foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in TranslationManager.Manager.LanguageDefinitionCollection)
		{
			if (languageDefinition.Code == "EN")
			{
				TranslationManager.Manager.ActiveLanguage = languageDefinition;
				break;
			}
		}

		// Subscribed after the English language is assigned, so that assignment does not run the
		// handler.
		TranslationManager.Manager.ActiveLanguageChanged += new System.EventHandler(Manager_ActiveLanguageChanged);

		foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in VallaFen.Utils.TranslationManager.Manager.LanguageDefinitionCollection)
		{
			if (languageDefinition.Code == "EN")
			{
				VallaFen.Utils.TranslationManager.Manager.ActiveLanguage = languageDefinition;
				break;
			}
		}

		//
		// Data
		//
		LoadStrings();

		foreach (string argument in args)
		{
			if (string.Compare(argument, "translate", true) == 0)
			{
				TranslationManager.Manager.TranslationEnabled = true;
			}
		}

		if (args.Length == 2)
		{
			_cmdLoginName = args[0];
			_cmdLoginPassword = args[1];
		}

        designerControl.TranslateEnable();

	}

	/// <summary>
	/// Copies the newly active language code into the second translation manager, taking the first
	/// definition with that code; with no match the second manager keeps its previous language.
	/// </summary>
	private void Manager_ActiveLanguageChanged(object sender, System.EventArgs e)
	{
		// Translation AP
		foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in VallaFen.Utils.TranslationManager.Manager.LanguageDefinitionCollection)
		{
			if (languageDefinition.Code == TranslationManager.Manager.ActiveLanguage.Code)
			{
				VallaFen.Utils.TranslationManager.Manager.ActiveLanguage = languageDefinition;
				break;
			}
		}

		//Data
		LoadStrings();
	}

	private void designerControl_FileNameChanged(object sender, System.EventArgs e)
	{
		toolStripStatusLabelInfo.Text = string.Empty;

		// The binding panel is usable only while the designer has a file name.
		panelDataBinding.Enabled = string.IsNullOrEmpty(designerControl.FileName) == false;

		if (designerControl.DataSource == null)
		{
			textBoxQuery.Text = string.Empty;
			textBoxParamName.Text = string.Empty;
			textBoxParamValue.Text = string.Empty;
		}
		else
		{
			textBoxQuery.Text = designerControl.DataSource.SelectString;
			textBoxParamName.Text = designerControl.DataSource.ParamName;

			// When the data source has no parameter value, the value box keeps whatever text it
			// already held.
			if (designerControl.DataSource.ParamValue != null)
			{
				textBoxParamValue.Text = designerControl.DataSource.ParamValue.ToString();
			}
		}

		Text = GetTitle();
	}

    /// <summary>
    /// Builds a data source from the query and parameter name using the current connection string,
    /// then fetches data with the parameter value as text; any exception is shown in a message box
    /// with a fixed caption.
    /// </summary>
    private void buttonExecuteQuery_Click(object sender, System.EventArgs e)
	{
		try
		{
			designerControl.CreateDataSource(_connectionString, textBoxQuery.Text, textBoxParamName.Text);
			designerControl.GetData(textBoxParamValue.Text);

		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void buttonPrevious_Click(object sender, System.EventArgs e)
	{
		try
		{
			int value = 0;
			// Does nothing unless the text parses as an integer; for example "15" becomes 14, the
			// box shows "14" and GetData receives the integer. No lower bound applies, so "0"
			// becomes -1.
			if (int.TryParse(textBoxParamValue.Text, out value))
			{
				value--;
				textBoxParamValue.Text = value.ToString();
				designerControl.GetData(value);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void buttonNext_Click(object sender, System.EventArgs e)
	{
		try
		{
			int value = 0;
			// Same as the previous button but counting up, so "15" becomes 16.
			if (int.TryParse(textBoxParamValue.Text, out value))
			{
				value++;
				textBoxParamValue.Text = value.ToString();
				designerControl.GetData(value);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, "Chyba", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Language precedence is user configuration, then the configuration file's language section,
	/// then the system UI language (with "cs" mapped to "CS-CZ"), then EN. The loops do not break,
	/// so the last matching definition wins.
	/// </summary>
	private void MainWindow_Load(object sender, System.EventArgs e)
	{
		//
		// Load User Configuration
		//
		ConfigurationXml.LoadConfiguration(this);
		NameValueCollection sectionMainWindow = ConfigurationXml.GetSection(this, this.Name);

		//
		// Manager Configuration
		//
		NameValueCollection sectionLanguage = VallaFen.Utils.ConfigurationFile.GetSection("VallaFen.Database.Language");
		bool found = false;

		if (sectionMainWindow["ActiveLanguage"] != null)
		{
			// Get last language from user config
			foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in TranslationManager.Manager.LanguageDefinitionCollection)
			{
				if (string.Compare(languageDefinition.Code, sectionMainWindow["ActiveLanguage"], true) == 0)
				{
					TranslationManager.Manager.ActiveLanguage = languageDefinition;
					found = true;
				}
			}
		}

		// Get language from configuration
		if (!found && sectionLanguage["Language"] != null)
		{
			foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in TranslationManager.Manager.LanguageDefinitionCollection)
			{
				if (string.Compare(languageDefinition.Code, sectionLanguage["Language"], true) == 0)
				{
					TranslationManager.Manager.ActiveLanguage = languageDefinition;
					found = true;
				}
			}
		}

		if (!found)
		{
			string lang = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

			if (string.Compare(lang, "cs", true) == 0)
				lang = "CS-CZ";

			foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in TranslationManager.Manager.LanguageDefinitionCollection)
			{
				if (string.Compare(lang, languageDefinition.Code, true, CultureInfo.InvariantCulture) == 0)
				{
					TranslationManager.Manager.ActiveLanguage = languageDefinition;
					found = true;
				}
			}
		}

		if (!found)
		{
			foreach (RALLARIO.Winform.Translations.LanguageDefinition languageDefinition in TranslationManager.Manager.LanguageDefinitionCollection)
			{
				if (string.Compare("EN", languageDefinition.Code, true, CultureInfo.InvariantCulture) == 0)
				{
					TranslationManager.Manager.ActiveLanguage = languageDefinition;
				}
			}
		}

		//
		// Set Connection String
		//
		bool isSet = false;

		if (sectionMainWindow["ConnectionString"] != null)
		{
			_connectionString = sectionMainWindow["ConnectionString"];
			isSet = true;
		}

		if (!isSet)
		{
			// This reassigns sectionMainWindow, so the printer values below are read from the
			// database section whenever the user configuration had no connection string.
			sectionMainWindow = VallaFen.Utils.ConfigurationFile.GetSection(new VallaFen.Database.IDDatabase(string.Empty, false), "Database");

			if (sectionMainWindow["ConnectionString"] != null)
				_connectionString = sectionMainWindow["ConnectionString"];
		}

		//
		// Set Printer and Printer Selection Dialog Showing
		//
		_defaultPrinter = (string)ConfigurationXml.GetValue(sectionMainWindow, "DefaultPrinter", _defaultPrinter);
		_showPrinterSelectionDialog = (bool)ConfigurationXml.GetValue(sectionMainWindow, "ShowPrinterSelectionDialog", _showPrinterSelectionDialog);
		designerControl.ShowPrintDialog = _showPrinterSelectionDialog;
		designerControl.SelectedPrinterName = _defaultPrinter;
	}

	/// <summary>
	/// Cancel keeps the window open, Yes saves through SaveToDB before closing, and No closes
	/// without saving. Settings are then written and the designer events hooked in Login are
	/// removed.
	/// </summary>
	private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
	{
		if (designerControl.Changed)
		{
			DialogResult response = MessageBox.Show(rsUnsavedChanges, DiaText.ERROR, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (response == DialogResult.Cancel)
			{
				e.Cancel = true;
				return;
			}
			if (response == DialogResult.Yes)
			{
				designerControl.SaveToDB();
			}
		}

		try
		{
			//
			// User Configuration
			//
			NameValueCollection section = new NameValueCollection();
			section = ConfigurationXml.AppendConfiguration(section, this);

			// An empty string is not null, so on the next Load it is taken as the connection
			// string; Login then finds it empty and shows server selection.
			if (_changeSqlServer)
				ConfigurationXml.SetValue(section, "ConnectionString", string.Empty);
			else
				ConfigurationXml.SetValue(section, "ConnectionString", _connectionString);

			if (TranslationManager.Manager.ActiveLanguage != null)
				section.Add("ActiveLanguage", TranslationManager.Manager.ActiveLanguage.Code);

			ConfigurationXml.SetValue(section, "DefaultPrinter", _defaultPrinter);
			ConfigurationXml.SetValue(section, "ShowPrinterSelectionDialog", _showPrinterSelectionDialog);

			ConfigurationXml.SetSection(this, this.Name, section);

			designerControl.ChangeSQLServer -= new System.EventHandler(DesignerControl_ChangeSQLServer);
			designerControl.FileChanged -= new System.EventHandler(DesignerControl_FileChanged);
			designerControl.TranslateAttempt -= new System.EventHandler(DesignerControl_TranslateAttempt);
			designerControl.OptionsOpened -= new System.EventHandler(DesignerControl_OptionsOpened);
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void MainWindow_Shown(object sender, EventArgs e)
	{
		// Runs after the window is visible, so the login and server dialogs appear over it.
		Login();
	}
	#endregion

	#region Login
	/// <summary>
	/// Calls itself again after each server choice until a connection opens or the user cancels
	/// selection, which returns an empty string and closes the window. After the version check, the
	/// command-line credentials are tried once, and the login dialog is shown only if that left no
	/// user.
	/// </summary>
	public void Login()
	{

		try
		{
			if (_database == null && _connectionString != string.Empty)
			{
				_database = new VallaFen.Database.IDDatabase(_connectionString, false);
				_database.Open();
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// A connection that failed to open is closed and discarded so the null check below
			// offers server selection.
			if (_database != null)
			{
				_database.Close();
				_database = null;
			}
		}

		if (_database == null)
		{
			_connectionString = SelectSQLServerDlg.SelectServer1(new Dictionary<string, string>());

			if (_connectionString == string.Empty)
			{
				Close();
				return;
			}
			else
			{
				Login();
				return;
			}
		}

		if (_database.Version < 67)
		{
			MessageBox.Show(string.Format(rsDatabaseVersionError, _database.Version), DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			Close();
			return;
		}

		// Both values must be non-empty for the command-line login to be tried.
		if (_cmdLoginName != string.Empty && _cmdLoginPassword != string.Empty)
		{
			_database.LoggedInUser = _database.Login(_cmdLoginName, _cmdLoginPassword);
			_cmdLoginName = string.Empty;
			_cmdLoginPassword = string.Empty;
		}

		if (_database.LoggedInUser == null)
		{
			LoginDlg login = new LoginDlg(Icon);
			_database.LoggedInUser = login.Login(_database);
		}

		if (_database.LoggedInUser == null)
		{
			Close();
			return;
		}
		else if (_database.LoggedInUser.IsAdministrator())
		{
			// Only administrators get the database and events passed to the designer; other users
			// see a message and the window closes.
			designerControl.ConnectionString = _connectionString;
			designerControl.Database = _database;

			designerControl.ChangeSQLServer += new System.EventHandler(DesignerControl_ChangeSQLServer);
			designerControl.FileChanged += new System.EventHandler(DesignerControl_FileChanged);
			designerControl.TranslateAttempt += new System.EventHandler(DesignerControl_TranslateAttempt);
			designerControl.OptionsOpened += new System.EventHandler(DesignerControl_OptionsOpened);

			Text = GetTitle();
		}
		else
		{
			MessageBox.Show(rsInsufficientRights, DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			_database.LoggedInUser = null;
			Close();
		}
	}
	#endregion

	#region Event Handler

	/// <summary>
	/// Applies the printer choices to the fields and the designer only when the dialog returns OK.
	/// </summary>
	private void DesignerControl_OptionsOpened(object sender, System.EventArgs e)
	{
		EnvironmentSettingDialog dlg = new EnvironmentSettingDialog();
		dlg.ShowPrinterSelectionDialog = _showPrinterSelectionDialog;
		dlg.SelectedPrinter = _defaultPrinter;
		if (dlg.ShowDialog() == DialogResult.OK)
		{
			_defaultPrinter = dlg.SelectedPrinter;
			_showPrinterSelectionDialog = dlg.ShowPrinterSelectionDialog;
			designerControl.ShowPrintDialog = _showPrinterSelectionDialog;
			designerControl.SelectedPrinterName = _defaultPrinter;
			designerControl.LoadStrings();
		}
	}

	/// <summary>
	/// Opens translation for this form, then reloads strings so the edits show at once.
	/// </summary>
	private void DesignerControl_TranslateAttempt(object sender, System.EventArgs e)
	{
		TranslationManager.Manager.Translate(this);
		LoadStrings();
	}

	private void DesignerControl_FileChanged(object sender, System.EventArgs e)
	{
		this.Text = GetTitle();
	}

	/// <summary>
	/// Closing runs FormClosing, which uses the flag to clear the saved connection string.
	/// </summary>
	private void DesignerControl_ChangeSQLServer(object sender, System.EventArgs e)
	{
		_changeSqlServer = true;
		Close();
	}
	#endregion

	#region Methods

	/// <summary>
	/// Argument order differs from placeholder order; for example user "jan", server "srv",
	/// database "cards", file "a.crd", changed, gives "&lt;title&gt; - jan - srv.cards - a.crd *
	/// [Changed]".
	/// </summary>
	private string GetTitle()
	{
		return string.Format("{3} - {0} - {1}.{2}{4}{5}",
			_database.LoggedInUser.ToString(),
			_database.Connection.DataSource,
			_database.Connection.Database,
			rsCardDesigner,
			string.IsNullOrEmpty(designerControl.FileName) ? string.Empty : " - " + designerControl.FileName,
			designerControl.Changed ? rsChanged : string.Empty);
	}

	#endregion

	private void textBoxQuery_TextChanged(object sender, System.EventArgs e)
	{
		// Any edit to the query marks the design as changed, so closing will ask whether to save.
		designerControl.Changed = true;
	}
}
}
