/*
 * Runs a three-page wizard that backs up a SQL Server database on the local machine to a file the
 * user picks. Page 0 collects the connection and database, page 1 the target file, and page 2
 * shows a summary and starts the backup. Moving between pages goes through the CurrentPage setter,
 * which validates each page and steps back on bad input. The backup is written asynchronously to a
 * randomly named file in the server's backup folder, then copied to the chosen path by
 * FileCopyThread. Completion callbacks marshal onto the UI thread and delete the temporary file on
 * every outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RALLARIO.Datatabase;
using RALLARIO.SystemUtils;
using RALLARIO.Winform.Translations;

namespace RALLARIO.Winform.Dialogs.Sql
{
  /// <summary>
  /// Implements ITranslatable through GetNames and LoadStrings, so TranslationManager can replace
  /// the strings marked Translatable and the texts of controls it still lists.
  /// </summary>
  public class BackupDatabaseDlg : Form, ITranslatable
  {
    /// <summary>
    /// Fields marked Translatable hold user-visible messages that the translation system may
    /// overwrite at run time, so code must read them when a message is shown rather than copying
    /// them earlier.
    /// </summary>
    [Translatable]
    public static string rsBackupOperationOnRemoteServerNotSupported = "The \"backup database\" operation is not supported on remote servers.";
    [Translatable]
    public static string rsSelectedFileDoesNotExist = "Selected file (\"{0}\") does not exist.";
    [Translatable]
    public static string rsCannotGenerateUniqueFileName = "Cannot generate unique file name.";
    [Translatable]
    private static string rsCopyingBackupFile = "Copying backup file...";
    [Translatable]
    private static string rsDatabaseBackup = "Database backup...";
    [Translatable]
    private static string rsDeletingTemporaryFile = "Deleting temporary file...";
    [Translatable]
    private static string rsDatabaseBackupFinished = "Database backup finished.";
    [Translatable]
    private static string rsMissingServerName = "SQL Server name missing.";
    [Translatable]
    private static string rsMissingUserId = "User Id missing.";
    [Translatable]
    private static string rsDatabaseNameMissing = "Database name missing.";
    [Translatable]
    private static string rsBackupFilePathMissing = "Backup file path missing.";

    /// <summary>
    /// Number of wizard pages, so valid page indices run from 0 to 2.
    /// </summary>
    private int _maxPage = 3;
    private int _currentPage;
    private string _lastBackupFileName = string.Empty;

    /// <summary>
    /// Path of the server-side temporary backup file, shared by the link handler and the
    /// asynchronous completion handlers that copy and delete it.
    /// </summary>
    private string _tempFileName = string.Empty;
    private bool _openBackupFolderAfterBackupIsDone;
    /// <summary>
    /// Command timeout in seconds passed to SqlCommand.CommandTimeout; defaults to ten minutes.
    /// </summary>
    private int _backupDatabaseTimeout = 600;
    /// <summary>
    /// While true, navigation and closing are blocked, because completion callbacks still update
    /// this form.
    /// </summary>
    private bool _backupIsRunning;

    private IContainer components;
    private Button helpBtn;
    private Panel panel1;
    private Panel panel2;
    private Button prevBtn;
    private Button nextBtn;
    private Button closeBtn;
    private Panel panel5;
    private Panel panel6;
    private Label label9;
    private SQLServerConnectionStringControl sqlServerConnectionStringControl1;
    private Label label10;
    private Panel panel3;
    private Label label6;
    private Label label3;
    private Label label4;
    private Panel panel8;
    private Label label5;
    private LinkLabel backupDatabaseLinkLabel;
    private Label label15;
    private Label label14;
    private Label label13;
    private Label label12;
    private Label label7;
    private BindingSource bindingSource1;
    private ComboBox databaseNameComboBox;
    private Label label8;
    private Button button1;
    private Label label1;
    private TextBox backupFileNameTextBox;
    private Label backupDatabaseStatusLabel;
    private ProgressBar progressBar1;

    /// <summary>
    /// Switching pages runs the validation for the page being entered.
    /// </summary>
    public int CurrentPage
    {
      get => _currentPage;

      set
      {
        // Out-of-range values are ignored silently; e.g. pressing Next on page 2 asks for page 3,
        // and nothing changes.
        if (value < 0 || value >= _maxPage)
        {
          return;
        }

        _currentPage = value;

        if (_currentPage >= _maxPage - 1)
        {
          nextBtn.Enabled = false;
        }
        else
        {
          nextBtn.Enabled = true;
        }

        if (_currentPage <= 0)
        {
          prevBtn.Enabled = false;
        }
        else
        {
          prevBtn.Enabled = true;
        }

        // Entering page 1 or 2 calls a Fill method that may itself decrement CurrentPage; that
        // nested set re-enters this setter and leaves the wizard on the previous page.
        switch (_currentPage)
        {
          case 0:
            panel1.Visible = true;
            panel2.Visible = false;
            panel3.Visible = false;
            break;

          case 1:
            panel1.Visible = false;
            panel2.Visible = true;
            panel3.Visible = false;
            FillPage2();
            break;

          case 2:
            panel1.Visible = false;
            panel2.Visible = false;
            panel3.Visible = true;
            FillPage3();
            break;
        }
      }
    }

    public bool OpenBackupFolderAfterBackupIsDone
    {
      get => _openBackupFolderAfterBackupIsDone;
      set => _openBackupFolderAfterBackupIsDone = value;
    }

    public BackupDatabaseDlg()
    {
      InitializeComponent();
    }

    public bool BackupIsRunning
    {
      get => _backupIsRunning;

      // Re-enabling sets Previous and Next both on, whatever the page; the page setter's range
      // check keeps a Next click on the last page from doing anything.
      set
      {
        _backupIsRunning = value;
        prevBtn.Enabled = !_backupIsRunning;
        nextBtn.Enabled = prevBtn.Enabled;
        closeBtn.Enabled = prevBtn.Enabled;
        backupDatabaseLinkLabel.Enabled = prevBtn.Enabled;
      }
    }

    public string ServerName
    {
      get => sqlServerConnectionStringControl1.ServerName;
      set => sqlServerConnectionStringControl1.ServerName = value;
    }

    public bool TrustedConnection
    {
      get => sqlServerConnectionStringControl1.TrustedConnection;
      set => sqlServerConnectionStringControl1.TrustedConnection = value;
    }

    public string DatabaseName
    {
      get => databaseNameComboBox.Text;
      set => databaseNameComboBox.Text = value;
    }

    public string UserId
    {
      get => sqlServerConnectionStringControl1.UserId;
      set => sqlServerConnectionStringControl1.UserId = value;
    }

    public string Password
    {
      get => sqlServerConnectionStringControl1.Password;
      set => sqlServerConnectionStringControl1.Password = value;
    }

    /// <summary>
    /// Builds a new ConnectionString on every read, so callers can change the returned object (e.g.
    /// point it at master) without touching the dialog's fields.
    /// </summary>
    public ConnectionString ConnectionString
    {
      get
      {
        ConnectionString cs = new ConnectionString();
        cs.ServerName = sqlServerConnectionStringControl1.ServerName;
        cs.UserId = sqlServerConnectionStringControl1.UserId;
        cs.Password = sqlServerConnectionStringControl1.Password;
        cs.DatabaseName = databaseNameComboBox.Text;
        // Windows authentication is set only when trusted; otherwise AuthType keeps whatever
        // ConnectionString sets by default.
        if (sqlServerConnectionStringControl1.TrustedConnection)
        {
          cs.AuthType = ConnectionString.AuthTypes.Windows;
        }
        return cs;
      }

      set
      {
        sqlServerConnectionStringControl1.ServerName = value.ServerName;
        sqlServerConnectionStringControl1.UserId = value.UserId;
        sqlServerConnectionStringControl1.Password = value.Password;
        sqlServerConnectionStringControl1.TrustedConnection = value.AuthType == ConnectionString.AuthTypes.Windows;
        databaseNameComboBox.Text = value.DatabaseName;
      }
    }

    public string LastBackupFileName
    {
      get => _lastBackupFileName;

      // Mirrors the value into the file text box, so a caller can preset page 1.
      set
      {
        _lastBackupFileName = value;
        backupFileNameTextBox.Text = _lastBackupFileName;
      }
    }

    public int BackupDatabaseTimeout
    {
      get => _backupDatabaseTimeout;

      set
      {
        // Values at or below 30 are raised to 30; e.g. 0 gives 30, while 45 stays 45.
        if (value <= 30)
        {
          _backupDatabaseTimeout = 30;
        }
        else
        {
          _backupDatabaseTimeout = value;
        }
      }
    }

    /// <summary>
    /// Removes buttons whose text comes from the shared DiaText strings, and the summary and status
    /// labels whose text is filled at run time, so the translator is not offered them.
    /// </summary>
    public NameValueCollection GetNames()
    {
      NameValueCollection names = TranslationManager.GetNames(this);
      names.Remove(closeBtn.Name);
      names.Remove(helpBtn.Name);
      names.Remove(prevBtn.Name);
      names.Remove(nextBtn.Name);
      names.Remove(label12.Name);
      names.Remove(label13.Name);
      names.Remove(label14.Name);
      names.Remove(label15.Name);
      names.Remove(backupDatabaseStatusLabel.Name);
      return names;
    }

    public void LoadStrings()
    {
      TranslationManager.LoadStrings(this);
      closeBtn.Text = DiaText.CLOSE;
      helpBtn.Text = DiaText.HELP;
      prevBtn.Text = DiaText.PREVIOUS;
      nextBtn.Text = DiaText.NEXT;
    }

    /// <summary>
    /// Translates first, then shows page 0 and blanks the summary labels, which hold placeholder
    /// text from the designer.
    /// </summary>
    private void OpenDatabaseDlg_Load(object sender, EventArgs e)
    {
      LoadStrings();
      CurrentPage = 0;
      label12.Text = string.Empty;
      label13.Text = string.Empty;
      label14.Text = string.Empty;
      label15.Text = string.Empty;
    }

    private void OpenDatabaseDlg_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Refuses to close while a backup runs; this also blocks the Close button and Esc, since
      // closeBtn is the form's CancelButton.
      if (_backupIsRunning)
      {
        e.Cancel = true;
      }
    }

    private void okBtn_KeyDown(object sender, KeyEventArgs e)
    {
      // Alt+T opens the translation editor for this form.
      if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
      {
        TranslationManager.Manager.Translate(this);
      }
    }

    private void prevBtn_Click(object sender, EventArgs e) => CurrentPage--;

    private void nextBtn_Click(object sender, EventArgs e) => CurrentPage++;

    /// <summary>
    /// Validates page 0 when page 1 is entered. Checks run in order: server name, user id (only
    /// without a trusted connection), database name, local server, then a real connection test. The
    /// first failure shows a message, moves back to page 0 and focuses the field at fault.
    /// </summary>
    private void FillPage2()
    {
      // Lets the newly shown panel repaint before any message box or blocking connection attempt.
      Application.DoEvents();
      bool doReturn = false;

      if (sqlServerConnectionStringControl1.ServerName == string.Empty)
      {
        doReturn = true;
        MessageBox.Show(rsMissingServerName, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      if (doReturn)
      {
        CurrentPage--;
        sqlServerConnectionStringControl1.ServerNameComboBox.Select();
        return;
      }

      if (!sqlServerConnectionStringControl1.TrustedConnection && sqlServerConnectionStringControl1.UserId == string.Empty)
      {
        doReturn = true;
        MessageBox.Show(rsMissingUserId, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      if (doReturn)
      {
        CurrentPage--;
        sqlServerConnectionStringControl1.UserIdTextBox.Select();
        return;
      }

      if (databaseNameComboBox.Text == string.Empty)
      {
        doReturn = true;
        MessageBox.Show(rsDatabaseNameMissing, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      if (doReturn)
      {
        CurrentPage--;
        databaseNameComboBox.Select();
        return;
      }

      // The backup is written on the server's disk and then copied from there by this process, so
      // only a local server is accepted.
      if (!SqlServerHelper.IsLocalServer(ConnectionString))
      {
        doReturn = true;
        MessageBox.Show(rsBackupOperationOnRemoteServerNotSupported, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      if (doReturn)
      {
        CurrentPage--;
        sqlServerConnectionStringControl1.ServerNameComboBox.Select();
        return;
      }

      // Opening and immediately closing the connection proves the credentials and database work
      // before the user picks a file; a failure returns to page 0 without moving focus.
      SqlConnection cn = new SqlConnection(ConnectionString.ToString());

      try
      {
        Cursor.Current = Cursors.WaitCursor;
        cn.Open();
        cn.Close();
      }
      catch (Exception exception)
      {
        doReturn = true;
        MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      if (doReturn)
      {
        CurrentPage--;
      }
    }

    /// <summary>
    /// Validates page 1 and fills the summary labels on page 2. Going back from here re-enters page
    /// 1 and so reruns the full FillPage2 checks, including the connection test.
    /// </summary>
    private void FillPage3()
    {
      Application.DoEvents();

      if (backupFileNameTextBox.Text == string.Empty)
      {
        MessageBox.Show(rsBackupFilePathMissing, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        CurrentPage--;
        backupFileNameTextBox.Select();
        return;
      }

      label12.Text = ConnectionString.ServerName;
      label13.Text = ConnectionString.AuthType.ToString();
      label14.Text = databaseNameComboBox.Text;
      label15.Text = backupFileNameTextBox.Text;
    }

    private void closeBtn_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
      {
        TranslationManager.Manager.Translate(this);
      }
    }

    /// <summary>
    /// Seeds the save dialog with the last backup path and the desktop; the text box changes only
    /// when the user confirms.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
      SaveFileDialog sdlg = new SaveFileDialog();
      sdlg.FileName = _lastBackupFileName;
      sdlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      sdlg.DefaultExt = ".bak";
      sdlg.Filter = DiaText.BackupFilesFilter + "|*.bak";
      sdlg.OverwritePrompt = true;

      if (sdlg.ShowDialog() == DialogResult.OK)
      {
        backupFileNameTextBox.Text = sdlg.FileName;
      }
    }

    /// <summary>
    /// Starts the backup. It asks the server for its backup folder, picks a nonexistent random .bak
    /// name there, and runs BACKUP DATABASE asynchronously on a connection to master. It then
    /// returns, leaving BackupDatabaseFinished to handle completion.
    /// </summary>
    private void linkLabel4_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      bool hasError = false;
      string backupPath = string.Empty;

      try
      {
        Cursor.Current = Cursors.WaitCursor;
        backupPath = SqlServerHelper.GetBackupPath(ConnectionString);
      }
      catch (Exception exception)
      {
        MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        hasError = true;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      if (hasError)
      {
        return;
      }

      // Path.GetRandomFileName gives a name like "abcd1234.xyz"; appending ".bak" gives, e.g.,
      // "abcd1234.xyz.bak" in the server backup folder.
      _tempFileName = backupPath + Path.DirectorySeparatorChar + Path.GetRandomFileName() + ".bak";
      int cnt = 0;
      Cursor.Current = Cursors.WaitCursor;

      while (File.Exists(_tempFileName))
      {
        _tempFileName = backupPath + Path.DirectorySeparatorChar + Path.GetRandomFileName() + ".bak";
        if (cnt > 100)
        {
          hasError = true;
          break;
        }
      }

      Cursor.Current = Cursors.Default;

      if (hasError)
      {
        MessageBox.Show(rsCannotGenerateUniqueFileName, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      ConnectionString cs = ConnectionString;

      // Changes only the fresh copy returned by the getter; the target database name is still read
      // from a new ConnectionString below.
      cs.DatabaseName = "master";

      // Asynchronous Processing enables BeginExecuteNonQuery on this connection under
      // System.Data.SqlClient.
      SqlConnection conn = new SqlConnection(cs.ToString() + "; Asynchronous Processing=true");
      SqlCommand cmd = new SqlCommand();
      cmd.Connection = conn;
      cmd.CommandTimeout = _backupDatabaseTimeout;
      // INIT overwrites any backup sets already in the file; both names are passed as parameters
      // rather than spliced into the SQL text.
      cmd.CommandText = "backup database @databaseName to disk=@backupFileName with INIT, NAME=@databaseName";
      cmd.Parameters.AddWithValue("@databaseName", ConnectionString.DatabaseName);
      cmd.Parameters.AddWithValue("@backupFileName", _tempFileName);

      try
      {
        conn.Open();
        AsyncCallback cb = new AsyncCallback(BackupDatabaseFinished);
        // The command itself is the async state, so the callback can end the call and close its
        // connection without any other shared field.
        cmd.BeginExecuteNonQuery(cb, cmd);
      }
      catch (Exception exception)
      {
        hasError = true;
        progressBar1.Visible = false;
        backupDatabaseStatusLabel.Visible = false;
        MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Startup failed: close the connection if it opened, remove any partial temp file and
      // restore the idle UI.
      if (hasError)
      {
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          if (conn.State == ConnectionState.Open)
          {
            conn.Close();
          }
        }
        catch (Exception exception)
        {
          MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
          Cursor.Current = Cursors.Default;
        }

        try
        {
          Cursor.Current = Cursors.WaitCursor;
          backupDatabaseStatusLabel.Text = rsDeletingTemporaryFile;
          progressBar1.Visible = true;
          backupDatabaseStatusLabel.Visible = true;
          Application.DoEvents();

          if (File.Exists(_tempFileName))
          {
            File.Delete(_tempFileName);
          }
        }
        catch (Exception exception)
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          BackupIsRunning = false;
          Cursor.Current = Cursors.Default;
        }
      }

      else
      {
        // Success path: the command is now running on the server; buttons stay disabled until one
        // of the completion handlers resets BackupIsRunning.
        BackupIsRunning = true;
        backupDatabaseStatusLabel.Text = rsDatabaseBackup;
        progressBar1.Visible = true;
        backupDatabaseStatusLabel.Visible = true;
        Cursor.Current = Cursors.WaitCursor;
      }
    }

    /// <summary>
    /// Called on a background thread when the server command ends. EndExecuteNonQuery rethrows any
    /// server error, and the result is routed to the success or failure handler, each of which
    /// marshals itself onto the UI thread.
    /// </summary>
    private void BackupDatabaseFinished(IAsyncResult result)
    {
      Exception exception = null;
      try
      {
        SqlCommand cmd = (SqlCommand)result.AsyncState;
        cmd.EndExecuteNonQuery(result);
        cmd.Connection.Close();
      }
      catch (Exception ex)
      {
        exception = ex;
      }

      if (exception == null)
      {
        DatabaseBackupFinished(this, EventArgs.Empty);
      }
      else
      {
        DatabaseBackupFailed(this, exception);
      }
    }

    /// <summary>
    /// Runs on the UI thread via Invoke, then hands the temp file to FileCopyThread to copy into
    /// the user's chosen path, with CopyFileFinished or CopyFileFailed as the next step.
    /// </summary>
    private void DatabaseBackupFinished(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new EventHandler(DatabaseBackupFinished), sender, e);
      }
      else
      {
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          backupDatabaseStatusLabel.Text = rsCopyingBackupFile;
          FileCopyThread.Copy(_tempFileName, backupFileNameTextBox.Text,
            new EventHandler(CopyFileFinished), new ExceptionEventHandler(CopyFileFailed));
        }
        catch (Exception exception)
        {
          progressBar1.Visible = false;
          backupDatabaseLinkLabel.Visible = false;
          BackupIsRunning = false;
          MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
          Cursor.Current = Cursors.Default;
        }
      }
    }

    /// <summary>
    /// Deletes the temp file and restores the idle UI before showing the server error, so the form
    /// is usable again behind the message box.
    /// </summary>
    private void DatabaseBackupFailed(object sender, Exception exception)
    {
      if (InvokeRequired)
      {
        Invoke(new ExceptionEventHandler(DatabaseBackupFailed), sender, exception);
      }
      else
      {
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          backupDatabaseStatusLabel.Text = rsDeletingTemporaryFile;
          Application.DoEvents();

          if (_tempFileName != string.Empty && File.Exists(_tempFileName))
          {
            File.Delete(_tempFileName);
          }
        }
        catch (Exception exception2)
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          MessageBox.Show(exception2.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          BackupIsRunning = false;
          Cursor.Current = Cursors.Default;
        }

        MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Final step after a successful copy: remove the server-side temp file, reset the UI, report
    /// success, optionally open Explorer on the new file, and remember its path for the next
    /// Browse.
    /// </summary>
    private void CopyFileFinished(object sender, EventArgs e)
    {
      if (InvokeRequired)
      {
        Invoke(new EventHandler(CopyFileFinished), sender, e);
      }
      else
      {
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          backupDatabaseStatusLabel.Text = rsDeletingTemporaryFile;
          Application.DoEvents();

          if (_tempFileName != string.Empty && File.Exists(_tempFileName))
          {
            File.Delete(_tempFileName);
          }
        }
        catch (Exception exception)
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          BackupIsRunning = false;
          Cursor.Current = Cursors.Default;
        }

        MessageBox.Show(rsDatabaseBackupFinished, DiaText.INFORMATION, MessageBoxButtons.OK, MessageBoxIcon.Information);

        try
        {
          if (_openBackupFolderAfterBackupIsDone)
          {
            // Quotes are stripped from the path so the /Select argument stays a single quoted
            // token.
            System.Diagnostics.ProcessStartInfo Info = new System.Diagnostics.ProcessStartInfo("Explorer.exe", "/Select, \"" + backupFileNameTextBox.Text.Replace("\"", string.Empty) + "\"");
            System.Diagnostics.Process.Start(Info);
          }
        }
        catch (Exception exception)
        {
          MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        // Writes the field directly; the text box already holds this path, so the property setter
        // is not needed.
        _lastBackupFileName = backupFileNameTextBox.Text;
      }
    }

    /// <summary>
    /// Same cleanup as a failed backup, then shows the copy error.
    /// </summary>
    private void CopyFileFailed(object sender, Exception exception)
    {
      if (InvokeRequired)
      {
        Invoke(new ExceptionEventHandler(CopyFileFailed), sender, exception);
      }
      else
      {
        try
        {
          Cursor.Current = Cursors.WaitCursor;
          backupDatabaseStatusLabel.Text = rsDeletingTemporaryFile;
          Application.DoEvents();

          if (_tempFileName != string.Empty && File.Exists(_tempFileName))
          {
            File.Delete(_tempFileName);
          }
        }
        catch (Exception exception2)
        {
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          MessageBox.Show(exception2.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally
        {
          Cursor.Current = Cursors.Default;
          progressBar1.Visible = false;
          backupDatabaseStatusLabel.Visible = false;
          BackupIsRunning = false;
        }

        MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Refills the database list on each drop-down using the current connection fields, connecting
    /// to master to query names. On error the list stays empty and the message is shown.
    /// </summary>
    private void databaseNameComboBox_DropDown(object sender, EventArgs e)
    {
      databaseNameComboBox.Items.Clear();
      ConnectionString cs = ConnectionString;
      cs.DatabaseName = "master";
      List<string> dbNames = null;

      try
      {
        Cursor.Current = Cursors.WaitCursor;
        // Drops pooled connections so the query opens a new connection with the credentials now
        // entered.
        SqlConnection.ClearAllPools();
        dbNames = DatabaseInfo.GetDatabaseNames(cs.ToString());
      }
      catch (Exception exception)
      {
        MessageBox.Show(DiaText.ERROR + ":\r\n" + exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor.Current = Cursors.Default;
      }

      if (dbNames == null)
      {
        return;
      }

      foreach (string s in dbNames)
      {
        databaseNameComboBox.Items.Add(s);
      }
    }

    private void helpBtn_Click(object sender, EventArgs e)
    {
      try
      {
        System.Diagnostics.Process.Start("file://" + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) +
          Path.DirectorySeparatorChar + DiaText.UsersGuideFileName);
      }
      catch
      {
        MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Disposes designer-owned components before the base form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the three page panels share one location and size, so only their Visible
    /// flags set by CurrentPage decide which page shows; closeBtn returns DialogResult.OK and
    /// doubles as the Esc button.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(BackupDatabaseDlg));
      helpBtn = new Button();
      panel1 = new Panel();
      label8 = new Label();
      databaseNameComboBox = new ComboBox();
      panel5 = new Panel();
      label10 = new Label();
      sqlServerConnectionStringControl1 = new SQLServerConnectionStringControl();
      panel2 = new Panel();
      button1 = new Button();
      label1 = new Label();
      backupFileNameTextBox = new TextBox();
      panel6 = new Panel();
      label9 = new Label();
      prevBtn = new Button();
      nextBtn = new Button();
      closeBtn = new Button();
      panel3 = new Panel();
      backupDatabaseStatusLabel = new Label();
      progressBar1 = new ProgressBar();
      label15 = new Label();
      label14 = new Label();
      label13 = new Label();
      label12 = new Label();
      label7 = new Label();
      label6 = new Label();
      label3 = new Label();
      label4 = new Label();
      panel8 = new Panel();
      label5 = new Label();
      backupDatabaseLinkLabel = new LinkLabel();
      bindingSource1 = new BindingSource(components);
      panel1.SuspendLayout();
      panel5.SuspendLayout();
      panel2.SuspendLayout();
      panel6.SuspendLayout();
      panel3.SuspendLayout();
      panel8.SuspendLayout();
      ((ISupportInitialize)bindingSource1).BeginInit();
      SuspendLayout();
      //
      // helpBtn
      //
      helpBtn.Location = new Point(381, 315);
      helpBtn.Margin = new Padding(3, 4, 3, 4);
      helpBtn.Name = "helpBtn";
      helpBtn.Size = new Size(93, 34);
      helpBtn.TabIndex = 2;
      helpBtn.Text = "Help";
      helpBtn.UseVisualStyleBackColor = true;
      helpBtn.Click += new EventHandler(helpBtn_Click);
      //
      // panel1
      //
      panel1.BackColor = Color.FromArgb(244, 247, 252);
      panel1.BorderStyle = BorderStyle.FixedSingle;
      panel1.Controls.Add(label8);
      panel1.Controls.Add(databaseNameComboBox);
      panel1.Controls.Add(panel5);
      panel1.Controls.Add(sqlServerConnectionStringControl1);
      panel1.Location = new Point(14, 16);
      panel1.Margin = new Padding(3, 4, 3, 4);
      panel1.Name = "panel1";
      panel1.Size = new Size(460, 287);
      panel1.TabIndex = 17;
      panel1.Visible = false;
      //
      // label8
      //
      label8.AutoSize = true;
      label8.Location = new Point(24, 236);
      label8.Name = "label8";
      label8.Size = new Size(105, 17);
      label8.TabIndex = 24;
      label8.Text = "Database Name:";
      //
      // databaseNameComboBox
      //
      databaseNameComboBox.FormattingEnabled = true;
      databaseNameComboBox.Location = new Point(163, 232);
      databaseNameComboBox.Margin = new Padding(3, 4, 3, 4);
      databaseNameComboBox.Name = "databaseNameComboBox";
      databaseNameComboBox.Size = new Size(268, 25);
      databaseNameComboBox.TabIndex = 23;
      databaseNameComboBox.DropDown += new EventHandler(databaseNameComboBox_DropDown);
      //
      // panel5
      //
      panel5.BackColor = Color.SteelBlue;
      panel5.BackgroundImageLayout = ImageLayout.Stretch;
      panel5.Controls.Add(label10);
      panel5.Dock = DockStyle.Top;
      panel5.Location = new Point(0, 0);
      panel5.Margin = new Padding(0);
      panel5.Name = "panel5";
      panel5.Padding = new Padding(8, 0, 0, 0);
      panel5.Size = new Size(458, 42);
      panel5.TabIndex = 17;
      //
      // label10
      //
      label10.BackColor = Color.Transparent;
      label10.Dock = DockStyle.Fill;
      label10.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label10.ForeColor = Color.White;
      label10.Location = new Point(8, 0);
      label10.Margin = new Padding(0);
      label10.Name = "label10";
      label10.Size = new Size(450, 42);
      label10.TabIndex = 1;
      label10.Text = "Select source database";
      label10.TextAlign = ContentAlignment.MiddleLeft;
      //
      // sqlServerConnectionStringControl1
      //
      sqlServerConnectionStringControl1.AutoSize = true;
      sqlServerConnectionStringControl1.Location = new Point(24, 61);
      sqlServerConnectionStringControl1.Margin = new Padding(3, 4, 3, 4);
      sqlServerConnectionStringControl1.Name = "sqlServerConnectionStringControl1";
      sqlServerConnectionStringControl1.Password = "";
      sqlServerConnectionStringControl1.ServerName = "";
      sqlServerConnectionStringControl1.Size = new Size(412, 170);
      sqlServerConnectionStringControl1.TabIndex = 18;
      sqlServerConnectionStringControl1.TrustedConnection = false;
      sqlServerConnectionStringControl1.UserId = "";
      //
      // panel2
      //
      panel2.BackColor = Color.FromArgb(244, 247, 252);
      panel2.BorderStyle = BorderStyle.FixedSingle;
      panel2.Controls.Add(button1);
      panel2.Controls.Add(label1);
      panel2.Controls.Add(backupFileNameTextBox);
      panel2.Controls.Add(panel6);
      panel2.Location = new Point(14, 16);
      panel2.Margin = new Padding(3, 4, 3, 4);
      panel2.Name = "panel2";
      panel2.Size = new Size(460, 287);
      panel2.TabIndex = 18;
      panel2.Visible = false;
      //
      // button1
      //
      button1.Location = new Point(346, 102);
      button1.Margin = new Padding(3, 4, 3, 4);
      button1.Name = "button1";
      button1.Size = new Size(87, 30);
      button1.TabIndex = 23;
      button1.Text = "Browse...";
      button1.UseVisualStyleBackColor = true;
      button1.Click += new EventHandler(button1_Click);
      //
      // label1
      //
      label1.AutoSize = true;
      label1.Location = new Point(24, 77);
      label1.Name = "label1";
      label1.Size = new Size(66, 17);
      label1.TabIndex = 22;
      label1.Text = "File name:";
      //
      // backupFileNameTextBox
      //
      backupFileNameTextBox.Location = new Point(23, 105);
      backupFileNameTextBox.Margin = new Padding(3, 4, 3, 4);
      backupFileNameTextBox.Name = "backupFileNameTextBox";
      backupFileNameTextBox.Size = new Size(315, 25);
      backupFileNameTextBox.TabIndex = 21;
      //
      // panel6
      //
      panel6.BackColor = Color.SteelBlue;
      panel6.BackgroundImageLayout = ImageLayout.Stretch;
      panel6.Controls.Add(label9);
      panel6.Dock = DockStyle.Top;
      panel6.Location = new Point(0, 0);
      panel6.Margin = new Padding(0);
      panel6.Name = "panel6";
      panel6.Padding = new Padding(8, 0, 0, 0);
      panel6.Size = new Size(458, 42);
      panel6.TabIndex = 17;
      //
      // label9
      //
      label9.BackColor = Color.Transparent;
      label9.Dock = DockStyle.Fill;
      label9.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label9.ForeColor = Color.Transparent;
      label9.Location = new Point(8, 0);
      label9.Margin = new Padding(0);
      label9.Name = "label9";
      label9.Size = new Size(450, 42);
      label9.TabIndex = 0;
      label9.Text = "Select target file";
      label9.TextAlign = ContentAlignment.MiddleLeft;
      //
      // prevBtn
      //
      prevBtn.Location = new Point(15, 315);
      prevBtn.Margin = new Padding(3, 4, 3, 4);
      prevBtn.Name = "prevBtn";
      prevBtn.Size = new Size(93, 34);
      prevBtn.TabIndex = 18;
      prevBtn.Text = "Previous";
      prevBtn.UseVisualStyleBackColor = true;
      prevBtn.Click += new EventHandler(prevBtn_Click);
      //
      // nextBtn
      //
      nextBtn.Location = new Point(109, 315);
      nextBtn.Margin = new Padding(3, 4, 3, 4);
      nextBtn.Name = "nextBtn";
      nextBtn.Size = new Size(93, 34);
      nextBtn.TabIndex = 19;
      nextBtn.Text = "Next";
      nextBtn.UseVisualStyleBackColor = true;
      nextBtn.Click += new EventHandler(nextBtn_Click);
      //
      // closeBtn
      //
      closeBtn.DialogResult = DialogResult.OK;
      closeBtn.Location = new Point(287, 315);
      closeBtn.Margin = new Padding(3, 4, 3, 4);
      closeBtn.Name = "closeBtn";
      closeBtn.Size = new Size(93, 34);
      closeBtn.TabIndex = 20;
      closeBtn.Text = "Close";
      closeBtn.UseVisualStyleBackColor = true;
      closeBtn.KeyDown += new KeyEventHandler(closeBtn_KeyDown);
      //
      // panel3
      //
      panel3.BackColor = Color.FromArgb(244, 247, 252);
      panel3.BorderStyle = BorderStyle.FixedSingle;
      panel3.Controls.Add(backupDatabaseStatusLabel);
      panel3.Controls.Add(progressBar1);
      panel3.Controls.Add(label15);
      panel3.Controls.Add(label14);
      panel3.Controls.Add(label13);
      panel3.Controls.Add(label12);
      panel3.Controls.Add(label7);
      panel3.Controls.Add(label6);
      panel3.Controls.Add(label3);
      panel3.Controls.Add(label4);
      panel3.Controls.Add(panel8);
      panel3.Controls.Add(backupDatabaseLinkLabel);
      panel3.Location = new Point(14, 16);
      panel3.Margin = new Padding(3, 4, 3, 4);
      panel3.Name = "panel3";
      panel3.Size = new Size(460, 287);
      panel3.TabIndex = 19;
      panel3.Visible = false;
      //
      // backupDatabaseStatusLabel
      //
      backupDatabaseStatusLabel.AutoSize = true;
      backupDatabaseStatusLabel.Location = new Point(160, 262);
      backupDatabaseStatusLabel.Name = "backupDatabaseStatusLabel";
      backupDatabaseStatusLabel.Size = new Size(43, 17);
      backupDatabaseStatusLabel.TabIndex = 37;
      backupDatabaseStatusLabel.Text = "label2";
      backupDatabaseStatusLabel.Visible = false;
      //
      // progressBar1
      //
      progressBar1.Location = new Point(163, 228);
      progressBar1.Margin = new Padding(3, 4, 3, 4);
      progressBar1.Name = "progressBar1";
      progressBar1.Size = new Size(281, 30);
      progressBar1.Style = ProgressBarStyle.Marquee;
      progressBar1.TabIndex = 36;
      progressBar1.Visible = false;
      //
      // label15
      //
      label15.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label15.Location = new Point(160, 152);
      label15.Name = "label15";
      label15.Size = new Size(285, 76);
      label15.TabIndex = 33;
      label15.Text = "label15";
      //
      // label14
      //
      label14.AutoSize = true;
      label14.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label14.Location = new Point(160, 119);
      label14.Name = "label14";
      label14.Size = new Size(52, 17);
      label14.TabIndex = 32;
      label14.Text = "label14";
      //
      // label13
      //
      label13.AutoSize = true;
      label13.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label13.Location = new Point(160, 85);
      label13.Name = "label13";
      label13.Size = new Size(52, 17);
      label13.TabIndex = 31;
      label13.Text = "label13";
      //
      // label12
      //
      label12.AutoSize = true;
      label12.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label12.Location = new Point(160, 51);
      label12.Name = "label12";
      label12.Size = new Size(52, 17);
      label12.TabIndex = 30;
      label12.Text = "label12";
      //
      // label7
      //
      label7.AutoSize = true;
      label7.Location = new Point(24, 152);
      label7.Name = "label7";
      label7.Size = new Size(109, 17);
      label7.TabIndex = 28;
      label7.Text = "Backup file name:";
      //
      // label6
      //
      label6.AutoSize = true;
      label6.Location = new Point(24, 118);
      label6.Name = "label6";
      label6.Size = new Size(105, 17);
      label6.TabIndex = 26;
      label6.Text = "Database Name:";
      //
      // label3
      //
      label3.AutoSize = true;
      label3.Location = new Point(24, 84);
      label3.Name = "label3";
      label3.Size = new Size(93, 17);
      label3.TabIndex = 21;
      label3.Text = "Authentication:";
      //
      // label4
      //
      label4.AutoSize = true;
      label4.Location = new Point(24, 51);
      label4.Name = "label4";
      label4.Size = new Size(87, 17);
      label4.TabIndex = 19;
      label4.Text = "Server Name:";
      //
      // panel8
      //
      panel8.BackColor = Color.SteelBlue;
      panel8.BackgroundImageLayout = ImageLayout.Stretch;
      panel8.Controls.Add(label5);
      panel8.Dock = DockStyle.Top;
      panel8.Location = new Point(0, 0);
      panel8.Margin = new Padding(0);
      panel8.Name = "panel8";
      panel8.Padding = new Padding(8, 0, 0, 0);
      panel8.Size = new Size(458, 42);
      panel8.TabIndex = 17;
      //
      // label5
      //
      label5.BackColor = Color.Transparent;
      label5.Dock = DockStyle.Fill;
      label5.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
      label5.ForeColor = Color.White;
      label5.Location = new Point(8, 0);
      label5.Margin = new Padding(0);
      label5.Name = "label5";
      label5.Size = new Size(450, 42);
      label5.TabIndex = 0;
      label5.Text = "Verify setting and backup database";
      label5.TextAlign = ContentAlignment.MiddleLeft;
      //
      // backupDatabaseLinkLabel
      //
      backupDatabaseLinkLabel.ActiveLinkColor = Color.FromArgb(81, 119, 169);
      backupDatabaseLinkLabel.AutoSize = true;
      backupDatabaseLinkLabel.DisabledLinkColor = Color.FromArgb(35, 71, 131);
      backupDatabaseLinkLabel.LinkColor = Color.FromArgb(53, 79, 112);
      backupDatabaseLinkLabel.Location = new Point(24, 235);
      backupDatabaseLinkLabel.Name = "backupDatabaseLinkLabel";
      backupDatabaseLinkLabel.Size = new Size(116, 17);
      backupDatabaseLinkLabel.TabIndex = 16;
      backupDatabaseLinkLabel.TabStop = true;
      backupDatabaseLinkLabel.Text = "Backup database...";
      backupDatabaseLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel4_LinkClicked);
      //
      // BackupDatabaseDlg
      //
      AutoScaleDimensions = new SizeF(96F, 96F);
      AutoScaleMode = AutoScaleMode.Dpi;
      BackColor = Color.FromArgb(215, 228, 242);
      CancelButton = closeBtn;
      ClientSize = new Size(490, 356);
      Controls.Add(closeBtn);
      Controls.Add(nextBtn);
      Controls.Add(prevBtn);
      Controls.Add(helpBtn);
      Controls.Add(panel3);
      Controls.Add(panel1);
      Controls.Add(panel2);
      Font = new Font("Segoe UI", 9.75F);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (Icon)resources.GetObject("$this.Icon");
      Margin = new Padding(3, 4, 3, 4);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "BackupDatabaseDlg";
      ShowIcon = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      Text = "Backup database";
      FormClosing += new FormClosingEventHandler(OpenDatabaseDlg_FormClosing);
      Load += new EventHandler(OpenDatabaseDlg_Load);
      panel1.ResumeLayout(false);
      panel1.PerformLayout();
      panel5.ResumeLayout(false);
      panel2.ResumeLayout(false);
      panel2.PerformLayout();
      panel6.ResumeLayout(false);
      panel3.ResumeLayout(false);
      panel3.PerformLayout();
      panel8.ResumeLayout(false);
      ((ISupportInitialize)bindingSource1).EndInit();
      ResumeLayout(false);
    }
  }
}
