/*
 * Lets the user edit system-wide settings in a modal dialog and writes the changes back to the
 * database. The static Edit loads stored values into the controls and fills the controller list.
 * For mini plus modules it adds any default system events they lack. It also fills the camera list
 * when the schema version allows. After OK it writes the fields back and reconciles controllers,
 * modules, system events, user events and cameras against what is stored: rows missing from the
 * lists are deleted and changed objects are saved. OKBtn_Click validates input before the dialog
 * may close. Load and Closing keep column widths, sort columns, the splitter and the last file
 * names in a configuration section.
 */
using System;
using System.Text;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Principal;
using Microsoft.Win32;

using VallaFen.Utils;
using VallaFen.Core;
using VallaFen.Database;
using SelriVex.Dialogs;

namespace VallaFen
{
	public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable
	{
		/// <summary>
		/// Loads the stored system properties, edits them and saves them again when the dialog ends with OK.
		/// </summary>
		public static bool Edit(IDDatabase database)
		{
			// The properties are saved only when the inner Edit returns true, so a cancelled or
			// failed load leaves the stored values untouched.
			IDSystemProperties properties = database.LoadSystemProperties();
			if (!Edit(properties, database))
				return false;
			database.SaveIDSystemProperties(properties);
			return true;
		}

		/// <summary>
		/// Returns false when loading fails or the dialog is not closed with OK. Returns true after
		/// OK, including when an error raised while writing back has been shown to the user.
		/// </summary>
		public static bool Edit(IDSystemProperties properties, IDDatabase database)
		{
			EditSystemPropertiesDlg dlg = new EditSystemPropertiesDlg();
			try
			{
				// The wait cursor covers the whole loading phase and is reset in the finally block
				// whatever happens.
				Cursor.Current = Cursors.WaitCursor;

				dlg.textBox2.Text = properties.IServerIPAddress;
				dlg.textBox3.Text = properties.IServerIPPort.ToString();
                dlg.label31.Text = database.Connection.DataSource;

				dlg.textBox7.Text = properties.CardLength.ToString();
                dlg.checkBox1.Checked = properties.UseCardExpiration;
                dlg.checkBox2.Checked = properties.UseSmartCardsUpload;
                dlg.checkBoxDownloadCardBytes.Checked = properties.DownloadCardBytes;
                dlg.textBoxSiteID.Text = properties.SiteId;

                // This is called before the version checks further down read database.Version.
                database.RefreshVersionInformation();

				// _controllers keeps the loaded set so that, after OK, any controller no longer in
				// listView2 can be found and deleted.
				dlg._controllers = database.LoadIDControllerCollection();
                // The reminder falls back to 7 when nothing is stored. The combo item whose key
                // matches is selected; for example, a stored 14 selects the item with key 14. If
                // no key matches, the number is shown as free text instead.
                int maxDbBackupReminder = (int)database.ReadPromennaValue("MaxDBBackupInterval", 7);
                dlg.comboBoxReminder.SelectedItem = null;
                foreach (KeyValuePair<int, string> row in dlg.comboBoxReminder.Items) {
                    if (row.Key == maxDbBackupReminder) {
                        dlg.comboBoxReminder.SelectedItem = row;
                        break;
                    }
                }
                if (dlg.comboBoxReminder.SelectedItem == null) {
                    dlg.comboBoxReminder.Text = maxDbBackupReminder.ToString();
                }
                dlg.textBoxUserFlag01.Text = (string) database.ReadPromennaDescription("UserFlag01", string.Empty);
                dlg.textBoxUserFlag02.Text = (string)database.ReadPromennaDescription("UserFlag02", string.Empty);
                dlg.textBoxUserFlag03.Text = (string)database.ReadPromennaDescription("UserFlag03", string.Empty);
                dlg.textBoxUserFlag04.Text = (string)database.ReadPromennaDescription("UserFlag04", string.Empty);

				// One list item is built per controller: address, name, system type chosen by
				// Flags (0, 1, anything else) and divisibility. Tag holds the controller object,
				// which the save loop reads back.
				ListViewItem [] items = new ListViewItem[dlg._controllers.Count];
				for (int c=0; c < dlg._controllers.Count; c++)
				{
					items[c] = new ListViewItem(dlg._controllers[c].HWAddress.ToString());
					items[c].SubItems.Add(dlg._controllers[c].Name);
					if (dlg._controllers[c].Flags == 0)
					{
						items[c].SubItems.Add(rsAPS400);
					}
					else if (dlg._controllers[c].Flags == 1)
					{
						items[c].SubItems.Add(rsAPSMiniPlus);
						foreach (IDModuleDefinition moduleDefinition in dlg._controllers[c].Modules)
						{
							// Only modules with hardware address 1 to 32 get default events.
							if (moduleDefinition.HWAddress > 0 && moduleDefinition.HWAddress <= 32)
							{
								// The full default set is built, then every event the module
								// already has is struck from it by EventID, and the remainder is
								// appended. Example: defaults A, B, C and the module holds B, so A
								// and C are added in memory.
								IDSystemEventCollection miniSystemEvents = CreateAPSminiPlusSystemEventsCollection(dlg._controllers[c].HWAddress, moduleDefinition.HWAddress);
								foreach (IDSystemEvent se in moduleDefinition.SystemEvents)
								{
									for (int s=0; s < miniSystemEvents.Count; s++)
									{
										if (se.EventID == miniSystemEvents[s].EventID)
										{
											miniSystemEvents.RemoveAt(s);
											// The break stops after the first match, so each
											// existing event removes at most one default with the
											// same EventID.
											break;
										}
									}
								}
								foreach (IDSystemEvent se in miniSystemEvents)
								{
									moduleDefinition.SystemEvents.Add(se);
								}
							}
						}
					}
					else
					{
						items[c].SubItems.Add(rsUnknownSystem);
					}
					if (dlg._controllers[c].AbleToDivideManagement)
					{
						items[c].SubItems.Add(rsCanBeDivided);
					}
					else
					{
						items[c].SubItems.Add(rsCannotBeDivided);
					}
					items[c].Tag = dlg._controllers[c];
				}	
				dlg.listView2.Items.AddRange(items);
                // _database must be assigned before RefreshSqlServerDetails, which reads it.
                dlg._database = database;

                // Displayed details of SQL SERVER used
                dlg.RefreshSqlServerDetails();

                dlg.label12.Text = database.Version.ToString();

                // The upgrade button is enabled only while the schema is below the highest version
                // the code knows.
                dlg.button4.Enabled = database.Version < IDDatabase.MAXDBVERSION();

                // The backup path controls exist only from schema version 2 on; the save step
                // checks the same condition before writing BACKUP_PATH.
                if (database.Version >= 2) {
                    dlg.textBox4.Enabled = true;
                    dlg.label9.Enabled = true;
                    dlg.button3.Enabled = true;
                    dlg.textBox4.Text = database.ReadPromennaDescription("BACKUP_PATH") as string;
                }
                // Cameras need schema version 24 or later. _cameras keeps the loaded list so that
                // cameras removed in the dialog can be detected on save.
                if (database.Version > 23) {
                    dlg.splitContainer1.Enabled = true;
                    dlg._cameras = database.GetCameras(false);
                    List<ListViewItem> items2 = new List<ListViewItem>();
                    foreach (Camera camera in dlg._cameras) {
                        ListViewItem item = new ListViewItem(camera.Name);
                        item.SubItems.Add(camera.ImageLink);
                        item.Tag = camera;
                        items2.Add(item);
                    }
                    dlg.listView3.Items.AddRange(items2.ToArray());
                } else {
                    dlg.splitContainer1.Enabled = false;
                }
                dlg.groupBox6.Enabled = database.Version > 30;
			}
			catch (Exception e)
			{
				// Any load error clears dlg, so the dialog is never shown and the method returns
				// false.
				dlg = null;
				MessageBox.Show(e.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
			if (dlg != null)
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						Cursor.Current = Cursors.WaitCursor;

						properties.IServerIPAddress = dlg.textBox2.Text;
						// OKBtn_Click has already checked that these texts are integers in range
						// before the dialog could close with OK.
						properties.IServerIPPort = int.Parse(dlg.textBox3.Text);
						properties.CardLength = int.Parse(dlg.textBox7.Text);
                        properties.UseCardExpiration = dlg.checkBox1.Checked;
                        properties.UseSmartCardsUpload = dlg.checkBox2.Checked;
                        properties.DownloadCardBytes = dlg.checkBoxDownloadCardBytes.Checked;
                        properties.SiteId = dlg.textBoxSiteID.Text;
                        
                        // The key of the selected item is used when there is one. Otherwise the
                        // typed text is parsed; a failed TryParse leaves 0, for example for "abc".
                        int maxDbBackupReminder = 7;  // Default value
                        if (dlg.comboBoxReminder.SelectedItem is KeyValuePair<int, string>) {
                            maxDbBackupReminder = ((KeyValuePair<int, string>)dlg.comboBoxReminder.SelectedItem).Key;
                        } else {
                            // If User pick no item in combobox list, it needs to be tryed to parse by default number conversions
                            int.TryParse(dlg.comboBoxReminder.Text, out maxDbBackupReminder);
                        }
                        database.SavePromennaValue("MaxDBBackupInterval", maxDbBackupReminder);
                        if (database.Version >= 2) {
                            database.WritePromennaDescription("BACKUP_PATH", dlg.textBox4.Text);
                        }
                        database.WritePromennaDescription("UserFlag01", dlg.textBoxUserFlag01.Text);
                        database.WritePromennaDescription("UserFlag02", dlg.textBoxUserFlag02.Text);
                        database.WritePromennaDescription("UserFlag03", dlg.textBoxUserFlag03.Text);
                        database.WritePromennaDescription("UserFlag04", dlg.textBoxUserFlag04.Text);

						// Flags are indexed by controller hardware address cast to byte, so any
						// address lands in one of the 256 slots; an address of 300 would map to
						// slot 44.
						bool[] commitServerLog = new bool[256];
						for (int i=0; i < commitServerLog.Length; i++)
							commitServerLog[i] = false;
						// Every controller still listed is struck from _controllers. Whatever
						// remains was removed in the dialog and is deleted below.
						foreach (ListViewItem item in dlg.listView2.Items)
						{
							IDController controller = item.Tag as IDController;
							if (dlg._controllers.Contains(controller))
							{
								dlg._controllers.Remove(controller);
							}
						}
						foreach (IDController controller in dlg._controllers)
						{
							database.DeleteIDController(controller);
						}

						// For each listed controller: save it if Changed, then reconcile its
						// modules, their system events and its user events. Each is reconciled the
						// same way: load the stored set, strike every item still present in
						// memory, save changed items and delete the stored leftovers.
						foreach (ListViewItem item in dlg.listView2.Items)
						{
							IDController c = item.Tag as IDController;

							if (c.Changed)
							{
								database.SaveIDController(c);
								// Each save or delete marks the owning controller's slot so that
								// one program log entry is written for it later.
								commitServerLog[(byte)c.HWAddress] = true;
							}
							IDModuleDefinitionCollection dbModuleDefinitons = database.LoadIDModuleDefinitionCollection(c);
							foreach (IDModuleDefinition m in c.Modules)
							{
								IDModuleDefinition moduleDefinition = dbModuleDefinitons.ContainsModule(m);
								if (moduleDefinition != null)
								{
									dbModuleDefinitons.Remove(moduleDefinition);
								}
								if (m.Changed)
								{
									database.SaveIDModuleDefinition(m);
									commitServerLog[(byte)m.HWController] = true;
								}
								// The module's stored system events are compared with the
								// in-memory list, which may include defaults added during loading.
								IDSystemEventCollection dbSystemEvents = database.LoadIDSystemEventCollection(m);
								foreach (IDSystemEvent se in m.SystemEvents)
								{
									IDSystemEvent dbSystemEvent = dbSystemEvents.ContainsSystemEvent(se);
									if (dbSystemEvent != null)
									{
										dbSystemEvents.Remove(dbSystemEvent);
									}
									if (se.Changed)
									{
										database.SaveIDSystemEvent(se);
										commitServerLog[(byte)m.HWController] = true;
									}
								}
								foreach (IDSystemEvent dbSe in dbSystemEvents)
								{
									database.DeleteIDSystemEvent(dbSe);
									commitServerLog[(byte)m.HWController] = true;
								}
							}
							// Modules left in dbModuleDefinitons were removed in the dialog.
							foreach (IDModuleDefinition dbmd in dbModuleDefinitons)
							{
								database.DeleteIDModuleDefinition(dbmd);
								commitServerLog[(byte)dbmd.HWController] = true;
							}
						// User events are reconciled per controller, after all of its modules.
						IDUserEventCollection dbUserEvents = database.LoadIDUserEventCollection(c);
						foreach (IDUserEvent ue in c.UserEvents)
						{
							IDUserEvent dbUserEvent = dbUserEvents.ContainsUserEvent(ue);
							if (dbUserEvent != null)
							{
								dbUserEvents.Remove(dbUserEvent);
							}
							if (ue.Changed)
							{
								database.SaveIDUserEvent(ue);
                                commitServerLog[(byte)ue.HWController] = true;
							}
						}
						foreach (IDUserEvent dbUe in dbUserEvents)
						{
							database.DeleteIDUserEvent(dbUe);
							commitServerLog[(byte)dbUe.HWController] = true;
						}
						}
						// Cameras follow the same reconcile pattern, using _cameras as the stored
						// set.
						if (database.Version > 23)
						{	
							bool camerasCreated = false;
							foreach (ListViewItem item in dlg.listView3.Items)
							{
								if (dlg._cameras.Contains(item.Tag as Camera))
								{
									dlg._cameras.Remove(item.Tag as Camera);
								}
								if ((item.Tag as Camera).Changed)
								{
									database.Save(item.Tag as Camera);
									camerasCreated = true;
								}
							}
							foreach (Camera camera in dlg._cameras)
							{
								database.Delete(camera);
								camerasCreated = true;
							}
							// Any flagged controller also sets camerasCreated, so the camera
							// server configuration is reloaded whenever anything was saved or
							// deleted, not only cameras.
							for (int i=0; i < commitServerLog.Length; i++)
							{
								if (commitServerLog[i])
									camerasCreated = true;
							}
							if (camerasCreated)
							{
								database.ReloadCameraServerConfiguration();
							}
							dlg.listView3.Sort();
						}

						// One mark is written per flagged address, with the slot index passed as
						// the controller number.
						for (int i=0; i < commitServerLog.Length; i++)
						{
							if (commitServerLog[i])
							{
								database.SaveMarkInProgramLog((byte)ProgramLogModule.Server, i, (byte)ProgramLogTask.IDController);
							}
						}
                        
                        // The settings refresh runs after all writes above have completed.
                        database.GSRefreshSetting();

						Cursor.Current = Cursors.Default;
						return true;
					}
					catch (Exception e)
					{
						// A failure while writing is shown to the user, but the method still
						// returns true, and earlier writes stay in place.
						Cursor.Current = Cursors.Default;
						MessageBox.Show(e.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Fills label30 with the server version from _database, so it must run after _database is
		/// set. Newlines become "; " so the text fits on one line. The rethrow passes any error to
		/// the caller; in Edit that stops the dialog from being shown.
		/// </summary>
		private void RefreshSqlServerDetails()
		{
			try
			{
				string sqlServerVersion = _database.SqlServerVersionInformation();

				// Trimmed version of Sql Server version
				StringBuilder sqlServerVersionTrimmed = new StringBuilder();
				sqlServerVersionTrimmed.Append(sqlServerVersion);

				string val = sqlServerVersionTrimmed.ToString();

				val = val.Replace("\n", "; ");

				// ModifyString lets the renderer shorten val with an ellipsis to fit the label,
				// while the tooltip and Tag keep the full text.
				TextRenderer.MeasureText(val, label30.Font, label30.ClientSize, TextFormatFlags.EndEllipsis | TextFormatFlags.ModifyString);

				toolTip1.SetToolTip(label30, sqlServerVersion);
				toolTip1.ToolTipTitle = DiaText.Dictionary[DiaText.INFORMACE];
				label30.Text = val;
				label30.Tag = sqlServerVersion;
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Opens the server configuration dialog for the database this dialog was loaded from.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			ServerConfigurationDlg dlg = new ServerConfigurationDlg();
			dlg.ShowCfg(this._database);
		}

		/// <summary>
		/// Each failed check switches to the tab holding the field (except the reminder), focuses
		/// the field and warns. It then sets DialogResult to None so the form stays open, and
		/// returns. _ok is set only when every check passes.
		/// </summary>
		private void OKBtn_Click(object sender, System.EventArgs e)
		{
			double val;
			if (textBox2.Text.Length > 0)
			{
				char[] delimiter = ".".ToCharArray();
				string[] elements = textBox2.Text.Split(delimiter);
				if (elements.Length != 4)
				{
					tabControl1.SelectedTab = tabPage1;
					textBox2.Select();
					MessageBox.Show(string.Format(rsIPIncorect, textBox2.Text), 
						DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.DialogResult = DialogResult.None;
					return;
				}
				else
				{
					foreach (string s in elements)
					{
						// Parsing into double lets very large numbers reach the range check
						// instead of failing on overflow.
						if (!double.TryParse(s, NumberStyles.Integer, Application.CurrentCulture, out val))
						{
							tabControl1.SelectedTab = tabPage1;
							textBox2.Select();
							MessageBox.Show(string.Format(rsIPIncorect, textBox2.Text), 
								DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							this.DialogResult = DialogResult.None;
							return;
						}
						if (val < 0 || val > 255)
						{
							tabControl1.SelectedTab = tabPage1;
							textBox2.Select();
							MessageBox.Show(string.Format(rsIPIncorect, textBox2.Text),  
								DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							this.DialogResult = DialogResult.None;
							return;
						}
					}
				}
			}
			else
			{
				tabControl1.SelectedTab = tabPage1;
				textBox2.Select();
				MessageBox.Show(string.Format(rsIPIncorect, textBox2.Text),  
					DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.DialogResult = DialogResult.None;
				return;
			}

			
			// The port must be an integer from 1 to 65535.
			if (!double.TryParse(textBox3.Text, NumberStyles.Integer, Application.CurrentCulture, out val))
			{
				tabControl1.SelectedTab = tabPage1;
				textBox3.Select();
				MessageBox.Show(string.Format(rsPortIncorect, textBox3.Text),  
					DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.DialogResult = DialogResult.None;
				return;
			}
			if (val < 1 || val > 65535)
			{
				tabControl1.SelectedTab = tabPage1;
				textBox3.Select();
				MessageBox.Show(string.Format(rsPortIncorect, textBox3.Text), 
					DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.DialogResult = DialogResult.None;
				return;
			}


            // The card length must be an integer from 1 to 64.
            if (!double.TryParse(textBox7.Text, NumberStyles.Integer, Application.CurrentCulture, out val))
            {
				tabControl1.SelectedTab = tabPage2;
				textBox7.Select();
				MessageBox.Show(string.Format(rsCodeIncorect, textBox7.Text), 
					DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.DialogResult = DialogResult.None;
				return;
			}
			if (val < 1 || val > 64)
			{
				tabControl1.SelectedTab = tabPage2;
				textBox7.Select();
				MessageBox.Show(string.Format(rsCodeIncorect, textBox7.Text), 
					DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.DialogResult = DialogResult.None;
				return;
			}
            int reminderMaxDbBackupValue;
            // The reminder passes when a list item is selected or the typed text parses as an int.
            if (!(comboBoxReminder.SelectedItem is KeyValuePair<int, string>) && 
                !int.TryParse(comboBoxReminder.Text, out reminderMaxDbBackupValue)) {
                MessageBox.Show(string.Format(rsInvalidReminderValue, comboBoxReminder.Text),                    
					DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.DialogResult = DialogResult.None;
				return;
            }
			_ok = true;
		}
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			EditModule();
		}

		/// <summary>
		/// Keys on the module list: Delete, Insert and Return remove, add and edit modules; Ctrl+A
		/// selects all; Ctrl+C and Ctrl+V copy and paste system events.
		/// </summary>
		private void listView1_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteModule();
			}
			else if (e.KeyCode == Keys.Insert)
			{
				NewModule();
			}
			else if (e.KeyCode == Keys.Return)
			{
				EditModule();
			}
			else if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
			{
				this.SelectAll();
			}
			else if (e.KeyCode == Keys.C && e.Modifiers == Keys.Control)
			{
				CopySystemEvents();
			}
			else if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
			{
				PasteSystemEvents();
			}
		}

		public void SelectAll()
		{
			for (int i=0; i < this.listView1.Items.Count; i++)
			{
				this.listView1.Items[i].Selected = true;
			}
		}

		/// <summary>
		/// Edits the first selected module. It reads SelectedItems[0] of listView2 too, so a
		/// controller must be selected there. After a confirmed edit, the name and type columns are
		/// refreshed from the module.
		/// </summary>
		public void EditModule()
		{
			if (listView1.SelectedItems.Count > 0)
			{
				IDModuleDefinition moduleDefinition = listView1.SelectedItems[0].Tag as IDModuleDefinition;
				IDController controller = listView2.SelectedItems[0].Tag as IDController;

				if (EditModuleDefinitionDlg.Edit(moduleDefinition, false))
				{
					listView1.SelectedItems[0].SubItems[1].Text = (listView1.SelectedItems[0].Tag as IDModuleDefinition).Text;
					listView1.SelectedItems[0].SubItems[2].Text = CZTextTool.ModuleTypeNames((listView1.SelectedItems[0].Tag as IDModuleDefinition).Flags);
				}
			}
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			EditModule();
		}

		/// <summary>
		/// The version label derives a release date from the product version: the third part adds
		/// that many days to a fixed base date and the fourth part adds that many seconds. For
		/// example, a third part of 100 adds 100 days.
		/// </summary>
		private void EditSystemPropertiesDlg_Load(object sender, System.EventArgs e)
		{
			DateTime versionDate = new DateTime(2000, 1, 1);
			string ver = Application.ProductVersion;
			string[] comp = ver.Split('.');
			versionDate = versionDate.AddDays(int.Parse(comp[2]));
			versionDate = versionDate.AddSeconds(int.Parse(comp[3]));
            label8.Text = Application.ProductVersion + " ("+rsDateRelase+" " + versionDate.ToLongDateString() + ")";



			// For each list, column widths are restored from keys such as listView1_Column_000,
			// and the saved sort column is used, or column 0 when there is none.
			listView1.ListViewItemSorter = new ListViewItemComparer(0);
			NameValueCollection appSettings = ConfigurationFile.GetSection(this, this.Name);
			ListView lv = listView1;
			for (int a=0; a < lv.Columns.Count; a++)
			{
				if (appSettings[string.Format("{0}_Column_{1}", lv.Name, a.ToString("000"))] != null)
				{
					lv.Columns[a].Width = int.Parse(appSettings[string.Format("{0}_Column_{1}", lv.Name, a.ToString("000"))]);
				}
			}
			if (appSettings[string.Format("{0}_SortColumn", lv.Name)] != null)
			{
				lv.ListViewItemSorter = new ListViewItemComparer(int.Parse(appSettings[string.Format("{0}_SortColumn", lv.Name)]));
			}
			else
			{
				lv.ListViewItemSorter = new ListViewItemComparer(0);
			}
			lv.Sort();

			lv = listView2;
			for (int a=0; a < lv.Columns.Count; a++)
			{
				if (appSettings[string.Format("{0}_Column_{1}", lv.Name, a.ToString("000"))] != null)
				{
					lv.Columns[a].Width = int.Parse(appSettings[string.Format("{0}_Column_{1}", lv.Name, a.ToString("000"))]);
				}
			}
			if (appSettings[string.Format("{0}_SortColumn", lv.Name)] != null)
			{
				lv.ListViewItemSorter = new ListViewItemComparer(int.Parse(appSettings[string.Format("{0}_SortColumn", lv.Name)]));
			}
			else
			{
				lv.ListViewItemSorter = new ListViewItemComparer(0);
			}
			lv.Sort();

            lv = listViewCardsCount;
            for (int a = 0; a < lv.Columns.Count; a++) {
                if (appSettings[string.Format("{0}_Column_{1}", lv.Name, a.ToString("000"))] != null) {
                    lv.Columns[a].Width = int.Parse(appSettings[string.Format("{0}_Column_{1}", lv.Name, a.ToString("000"))]);
                }
            }
            if (appSettings[string.Format("{0}_SortColumn", lv.Name)] != null) {
                lv.ListViewItemSorter = new ListViewItemComparer(int.Parse(appSettings[string.Format("{0}_SortColumn", lv.Name)]));
            } else {
                lv.ListViewItemSorter = new ListViewItemComparer(0);
            }
            lv.Sort();
			
			// The splitter width is restored only when the stored value parses.
			int splitter = 200;
			if (appSettings["Splitter1"] != null && int.TryParse(appSettings["Splitter1"], out splitter))
				panel2.Width = splitter;

			if (appSettings["LastCfgFile"] != null)
				this._lastCFGFile = appSettings["LastCfgFile"];
			if (appSettings["LastFileName"] != null)
				this._lastFileName = appSettings["LastFileName"];
		}

		/// <summary>
		/// Stores column widths, the sort column of each list, the last file names and the splitter
		/// width. The cast to ListViewItemComparer relies on Load having set a sorter on each of
		/// the three lists.
		/// </summary>
		private void EditSystemPropertiesDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			NameValueCollection appSettings = new NameValueCollection();
			ListView lv = listView1;
			for (int a=0; a < lv.Columns.Count; a++)
			{
				appSettings.Add(string.Format("{0}_Column_{1}", lv.Name, a.ToString("000")), lv.Columns[a].Width.ToString());
			}
			appSettings.Add(string.Format("{0}_SortColumn", lv.Name), ((lv.ListViewItemSorter as ListViewItemComparer).Column).ToString());
			lv = listView2;
			for (int a=0; a < lv.Columns.Count; a++)
			{
				appSettings.Add(string.Format("{0}_Column_{1}", lv.Name, a.ToString("000")), lv.Columns[a].Width.ToString());
			}
			appSettings.Add(string.Format("{0}_SortColumn", lv.Name), ((lv.ListViewItemSorter as ListViewItemComparer).Column).ToString());
            lv = listViewCardsCount;
            for (int a = 0; a < lv.Columns.Count; a++) {
                appSettings.Add(string.Format("{0}_Column_{1}", lv.Name, a.ToString("000")), lv.Columns[a].Width.ToString());
            }
            appSettings.Add(string.Format("{0}_SortColumn", lv.Name), ((lv.ListViewItemSorter as ListViewItemComparer).Column).ToString());
			appSettings.Add("LastCFGFile", this._lastCFGFile);
			appSettings.Add("LastFileName", this._lastFileName);
			appSettings.Add("Splitter1", panel2.Width.ToString());
			
			ConfigurationFile.SetSection(this, this.Name, appSettings);
		}
	}
}
