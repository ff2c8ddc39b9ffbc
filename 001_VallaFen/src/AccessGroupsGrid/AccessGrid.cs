/*
 * Shows and edits a controller's access groups as a WinForms grid: each row is one group and each
 * reader column holds that group's right on one reader module. The Groups setter loads the groups
 * into a string DataTable, edits change the table directly, and the Groups getter parses the table
 * back into group objects. The constructor sets the time plans first, then Modules builds one
 * access column per reader, then Groups binds the rows, and the column styles rely on that order.
 * The context menu adds, deletes, copies and pastes groups and builds HTML reports, while the time
 * plan handlers keep cells and columns in step with plan changes.
 */
namespace VallaFen.AccessGroupsGrid
{
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;

	public class AccessGrid : DataGrid
	{
		/// <summary>
		/// The table style's MappingName "Skupiny" must match the DataTable name used in the Groups
		/// setter, or the grid falls back to default columns. Three fixed columns come first
		/// (number, name, code), so the access columns always start at column index 3. The hidden
		/// "Id" column has no style and is not shown. _timePlans must be set before Modules,
		/// because each access column is built with it.
		/// </summary>
		public AccessGrid(IDTimePlanCollection timePlans, IDModuleDefinitionCollection modules, IDAccessGroupCollection groups)
		{
			this.CaptionVisible = false;
			this.AllowSorting = false;
			this.FlatMode = false;
			this.ReadOnly = true;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			_timePlans = timePlans;
			contextMenu  = new ContextMenu();
			this.ContextMenu = contextMenu;			
			NewGroupMenuItem = new MenuItem("Nová skupina", new EventHandler(NewGroupMenuItemClick));
			contextMenu.MenuItems.Add(NewGroupMenuItem);
			DeleteGroupMenuItem = new MenuItem("Odstranit skupinu", new EventHandler(DeleteGroupMenuItemClick));
			contextMenu.MenuItems.Add(DeleteGroupMenuItem);
			contextMenu.MenuItems.Add(new MenuItem("-"));
			CopyGroupMenuItem = new MenuItem("Kopírovat oprávnění do schránky", new EventHandler(CopyGroupMenuItemClick));
			contextMenu.MenuItems.Add(CopyGroupMenuItem);
			PasteGroupSetting = new MenuItem("Vložit oprávnění ze schránky", new EventHandler(PasteGroupMenuItemClick));
			contextMenu.MenuItems.Add(PasteGroupSetting);
			contextMenu.MenuItems.Add(new MenuItem("-"));
			PrintEnabledUserList = new MenuItem("Seznam osob s oprávněním k modulu ...", new EventHandler(PrintEnabledUserListClick));			
			contextMenu.MenuItems.Add(PrintEnabledUserList);
			PrintAccessGroupMembers = new MenuItem("Seznam členů přístupové skupiny...", new EventHandler(PrintGroupMembersClick));
			contextMenu.MenuItems.Add(PrintAccessGroupMembers);
			contextMenu.MenuItems.Add(new MenuItem("-"));
			AccessEditorVisibilityMenuItem = new MenuItem("Zobrazovat editor přístupových oprávnění", new EventHandler(EditorVisibilityCommandClick));
			contextMenu.MenuItems.Add(AccessEditorVisibilityMenuItem);
			contextMenu.Popup += new EventHandler(contextMenu_Popup);
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			tableStyle.PreferredRowHeight = Control.DefaultFont.Height + 8;
			tableStyle.AllowSorting = false;
			tableStyle.MappingName = "Skupiny";
			tableStyle.RowHeadersVisible = false;
			DataGridTextBoxColumn colStyle = new DataGridGroupNumberColumn();
			colStyle.HeaderText = "Číslo";
			colStyle.MappingName = "Cislo";
			colStyle.Width = 50;
			tableStyle.GridColumnStyles.Add(colStyle);
			colStyle = new DataGridGroupNameColumn();
			colStyle.HeaderText = "Název";
			colStyle.MappingName = "Nazev";
			colStyle.Width = 200;
			tableStyle.GridColumnStyles.Add(colStyle);
			colStyle = new DataGridGroupEZSCodeColumn();
			colStyle.HeaderText = "Uživ.";
			colStyle.MappingName = "EZS";
			colStyle.Width = 50;
			tableStyle.GridColumnStyles.Add(colStyle);
			TableStyles.Add(tableStyle);
			this.AllowSorting = false;
			this.Modules = modules;
			this.Groups = groups;			
		}

		// gets value indicating that no change in grid has been made yet
		public bool FirstChange
		{
			get
			{
				return _firstChange;
			}
		}

		public IDDatabase Database
		{
			get
			{
				return _database;
			}
			set
			{
				_database = value;
			}
		}
		
		public IDController Controller
		{
			get
			{
				return _controller;
			}
			set
			{
				_controller = value;
			}
		}

		/// <summary>
		/// The setter passes the new collection to every column from index 3 on, and casts each one
		/// to DataGridAccessColumn, so only access columns may follow the three fixed ones.
		/// </summary>
		public IDTimePlanCollection TimePlans
		{
			get
			{
				return _timePlans;
			}
			set
			{
				_timePlans = value;
				for(int i = 3; i < TableStyles[0].GridColumnStyles.Count; i++)
				{
					(TableStyles[0].GridColumnStyles[i] as DataGridAccessColumn).TimePlans = _timePlans;
				}
			}
		}

		public IDModuleDefinitionCollection Modules
		{
			get
			{
				return _modules;
			}
			// The access columns are rebuilt here, and the editor is hidden and the grid made
			// invisible while that happens. Only modules of type Reader with a hardware address of
			// 1 to 64 get a column, because the table holds exactly 64 right columns. Each column
			// is as wide as the row height, so cells are square. The saved editor visibility is
			// restored at the end, which pushes it onto the new columns.
			set
			{
				bool aev = AccessEditorVisible;
				this.AccessEditorVisible = false;
				_modules = value;
				this.Visible = false;
				// Deletes every column after the three fixed ones, so setting Modules twice does
				// not leave duplicate reader columns.
				while(TableStyles[0].GridColumnStyles.Count > 3)//pokud by uz pole existovalo
				{
					TableStyles[0].GridColumnStyles.RemoveAt(TableStyles[0].GridColumnStyles.Count - 1);
				}
				foreach(IDModuleDefinition module in _modules)
				{
					if (module.HWAddress > 0 && module.HWAddress < 65 && module.Flags == IDModuleDefinition.IDModuleType.Reader)
					{
						DataGridAccessColumn dgc = new DataGridAccessColumn(_timePlans, module);
						dgc.Width = TableStyles[0].PreferredRowHeight;
						TableStyles[0].GridColumnStyles.Add(dgc);
					}
				}
				this.Visible = true;
				this.AccessEditorVisible = aev;
			}
		}

		public IDAccessGroupCollection Groups
		{
			// Builds new group objects from the current table, so unsaved grid edits are included.
			// It needs Controller to be set and every numeric cell to hold an integer text, or it
			// throws. Rights index j is read from table column j + 4, which is named j + 1. For
			// example, reader address 5 maps to column "5" and to Rights[4].
			get
			{
				IDAccessGroupCollection ret = new IDAccessGroupCollection();
				DataTable dt = this.DataSource as DataTable;
				for(int i = 0; i < dt.Rows.Count; i++)
				{
					IDAccessGroup adg = new IDAccessGroup();
					adg.HWController = _controller.HWAddress;
					adg.Id = int.Parse(dt.Rows[i][0] as string);
					adg.Number = (byte)int.Parse(dt.Rows[i][1] as string);
					adg.Name = dt.Rows[i][2] as string;
					adg.EZSUser = (byte)int.Parse(dt.Rows[i][3] as string);
					for(int j = 0; j < 64; j++)
					{
						adg[j] = (byte)int.Parse(dt.Rows[i][j + 4] as string);
					}
					ret.Add(adg);
				}
				return ret;
			}
			set
			{
				// Creates columns Id, Cislo, Nazev, EZS, then "1" to "64" for the rights, then
				// "Share". Each row array has 68 values, so Share is not filled from the group.
				DataTable dt = new DataTable("Skupiny");
				dt.Columns.Add("Id", typeof(string));
				dt.Columns.Add("Cislo", typeof(string));
				dt.Columns.Add("Nazev", typeof(string));
				dt.Columns.Add("EZS", typeof(string));
				for(int i = 1; i < 65; i++)
				{
					dt.Columns.Add(i.ToString(), typeof(string));
				}
				dt.Columns.Add("Share", typeof(string));
				foreach(IDAccessGroup group in value)
				{
					string[] row = new string[4 + 64];						
					row[0] = group.Id.ToString();
					row[1] = group.Number.ToString();
					row[2] = group.Name;
					row[3] = group.EZSUser.ToString();
					for(int i = 0; i < 64; i++)
					{
						row[4 + i] = group[i].ToString();
					}						
					dt.Rows.Add(row);
				}
				this.DataSource = dt;
			}
		}
	
		/// <summary>
		/// Does something only when the value changes. It pushes the flag to every access column
		/// and keeps the menu item's check mark in step.
		/// </summary>
		public bool AccessEditorVisible
		{
			get
			{
				return _accesEditorVisible;
			}
			set
			{
				if(_accesEditorVisible != value)
				{
					_accesEditorVisible = value;
					foreach(DataGridColumnStyle dgstyle in TableStyles[0].GridColumnStyles)
					{
						if(dgstyle is DataGridAccessColumn)
						{		
							(dgstyle as DataGridAccessColumn).EditorVisible = _accesEditorVisible;
						}
					}					
					AccessEditorVisibilityMenuItem.Checked = _accesEditorVisible;
				}
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs kpe)
		{
			base.OnKeyPress(kpe);
		}

		/// <summary>
		/// Edits access cells from the keyboard. A cell value has a plan number in its low 7 bits,
		/// where 0 means no access and 127 is shown as "always", plus a 0x80 flag. A sets the plan
		/// to 127, N sets it to 0, and Space toggles the flag. Add or S steps forward and Subtract
		/// or D steps back through the plans. Ctrl+S raises SaveSettingRequested. Any other key, or
		/// any key on a non-access column, goes to the base grid.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs ke)
		{		
			DataTable dt = this.DataSource as DataTable;
			// An empty table has no current row to read, so the key goes straight to the base
			// handler.
			if(dt.Rows.Count == 0)
			{
				base.OnKeyDown (ke);
				return;
			}
			string column = this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber].MappingName;
			string oldValue = dt.Rows[this.CurrentCell.RowNumber][column] as string;
			if(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] is DataGridAccessColumn)
			{		
				// For example, "133" (0x85) gives plan 5 with the flag set.
				int newTimePlan = int.Parse(oldValue) & 0x7f;
				bool newOper = ((int.Parse(oldValue) & 0x80) == 0x80);
				if(ke.KeyCode == Keys.A)
				{
					newTimePlan = 127;
				}
				else if(ke.KeyCode == Keys.N)
				{
					newTimePlan = 0;
				}
				else if(ke.KeyCode == Keys.Space)
				{
					newOper = !newOper;
				}
				else if(ke.KeyCode == Keys.Add || (ke.KeyCode == Keys.S && ke.Modifiers == 0))
				{
					ke.Handled = true;			
					IDTimePlan tplan = null;
					foreach(IDTimePlan timePlan in TimePlans)
					{
						if(timePlan.Number == newTimePlan)
                        {
							tplan = timePlan;
							break;
						}
					}
					if (newTimePlan == 0)
					{
						if (TimePlans.Count > 0) newTimePlan = TimePlans[0].Number;
						else  newTimePlan = 127;
					}
					else if (newTimePlan == 127)
					{
						newTimePlan = 0;
					}
					else if (tplan != null)
					{
						if (TimePlans.IndexOf(tplan) < TimePlans.Count - 1) newTimePlan = TimePlans[TimePlans.IndexOf(tplan) + 1].Number;
						else newTimePlan = 127;
					}
					else
					{
						newTimePlan = 127;
					}
				}
				else if (ke.KeyCode == Keys.Subtract || (ke.KeyCode == Keys.D && ke.Modifiers == 0))
				{
					IDTimePlan tplan = null;
					foreach(IDTimePlan timePlan in TimePlans)
					{
						if(timePlan.Number == newTimePlan)
						{
							tplan = timePlan;
							break;
						}
					}
					if (newTimePlan == 0)
					{
						newTimePlan = 127;
					}
					else if (newTimePlan == 127)
					{
						if (TimePlans.Count > 0) newTimePlan = TimePlans[TimePlans.Count - 1].Number;
						else newTimePlan = 0;
					}
					else if (tplan != null)
					{
						if (TimePlans.IndexOf(tplan) > 0) newTimePlan = TimePlans[TimePlans.IndexOf(tplan) - 1].Number;
						else newTimePlan = 0;
					}
					else
					{
						newTimePlan = 0;
					}
				}
				else if (ke.KeyCode == Keys.S && ke.Modifiers == Keys.Control)
				{
					this.SaveSetting();
				}
				else
                {				
					base.OnKeyDown (ke);
					return;
				}
				// The flag is kept only when some plan is set. For example, plan 7 with the flag
				// is stored as 135, and plan 0 is stored as plain 0.
				if (newOper && newTimePlan > 0) newTimePlan |= 0x80;
				dt.Rows[this.CurrentCell.RowNumber][column] = newTimePlan;
				(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] as DataGridAccessColumn).RefreshEditor(this.CurrentCell.RowNumber);
				// The first edit, or an edit in a one-row table, repaints the whole grid and not
				// just the editor of the current cell.
				if(_firstChange || (this.DataSource as DataTable).Rows.Count == 1)
				{
					_firstChange = false;
					this.Refresh();
				}
			}				
			else base.OnKeyDown (ke);
		}
	
		protected override void OnKeyUp(KeyEventArgs ke)
		{
			base.OnKeyUp (ke);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{	
			HitTestInfo hi = this.HitTest(new Point(e.X, e.Y));
			// Stops the user from resizing the reader columns (index above 2). The fixed columns
			// can still be resized.
			if(hi.Type == HitTestType.ColumnResize && hi.Column > 2) return;
			base.OnMouseDown (e);
		}

		private void EditorVisibilityCommandClick(object sender, EventArgs e)
		{
			this.AccessEditorVisible = !this.AccessEditorVisible;
		}

		/// <summary>
		/// Adds a row only while the count is below MAX_GROUP. The row takes the smallest free
		/// number from 1 up, so with numbers 1, 2 and 4 used the new group gets 3. It has Id "0", a
		/// name made from rsNewGroup with that number, code "1" and all 64 rights at 0. The cursor
		/// then moves to the new row's name cell.
		/// </summary>
		public void NewGroupMenuItemClick(object sender, System.EventArgs e)
		{
			DataTable dt = this.DataSource as DataTable;
			if(dt.Rows.Count < IDAccessGroupCollection.MAX_GROUP)
			{
				Cursor.Current = Cursors.WaitCursor;
				ArrayList numbers = new ArrayList();
				for(int i = 0; i < dt.Rows.Count; i++) numbers.Add(int.Parse(dt.Rows[i]["Cislo"].ToString()));
				int newNumber = 0;
				for(int i = 1; i <= IDAccessGroupCollection.MAX_GROUP; i++)
				{
					if (!numbers.Contains(i)) 
                    {
						newNumber = i;
						break;
					}
				}
				string[] vals = new string[4 + 64];
				vals[0] = "0";
				vals[1] = newNumber.ToString();
				vals[2] = String.Format(rsNewGroup, vals[1]);
				vals[3] = "1";					
				for(int i = 0; i < 64; i++)
				{
					vals[4 + i] = "0";
				}						
				dt.Rows.Add(vals);
				this.CurrentCell = new DataGridCell(dt.Rows.Count - 1, 1);
				Cursor.Current = Cursors.Default;
			}
			else MessageBox.Show(rsMaxGroups, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Needs a database to count the users of the group. A group with Id 0 or with no users
		/// gets the plain confirmation. Otherwise the question shows the user count, and "No" is
		/// the default button.
		/// </summary>
		public void DeleteGroupMenuItemClick(object sender, System.EventArgs e)
		{						
			DataTable dt = this.DataSource as DataTable;
			int rc = this.CurrentCell.RowNumber;
			if (rc > -1 && dt.Rows.Count > 0)
            {
				if (_database == null)
				{
					MessageBox.Show(string.Format(rsNullDatabase, dt.Rows[this.CurrentCell.RowNumber][2]), DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
					return;
				}
				int groupId = int.Parse(dt.Rows[rc]["Id"] as string);
				int usersCnt = _database.GetUsersCount(groupId);
				if (groupId != 0 && usersCnt != 0)
                {
					if (MessageBox.Show(String.Format(rsDeleteGroupsUser, dt.Rows[rc][2], usersCnt), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                }
				else
                {
					if (MessageBox.Show(String.Format(rsDeleteGroups, dt.Rows[this.CurrentCell.RowNumber][2]), DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
                }
				// Moves the current cell off the row before removing it. On the first row the
				// number and code editors are hidden instead, as the existing comment says, so
				// that the delete works.
				if(rc > 0) 
                {
					this.CurrentCell = new DataGridCell(rc - 1, this.CurrentCell.ColumnNumber);
				}
				else //hide numeric intext boxes so that deleting works
                {
					for(int col = 0; col < this.TableStyles[0].GridColumnStyles.Count; col++)
					{
						if(this.TableStyles[0].GridColumnStyles[col] is DataGridGroupNumberColumn)
						{
							(this.TableStyles[0].GridColumnStyles[col] as DataGridGroupNumberColumn).HideEditor();
						}
						if(this.TableStyles[0].GridColumnStyles[col] is DataGridGroupEZSCodeColumn)
						{
							(this.TableStyles[0].GridColumnStyles[col] as DataGridGroupEZSCodeColumn).HideEditor();
						}
					}
				}
				dt.Rows.RemoveAt(rc);
			}			
		}

		/// <summary>
		/// Copies the whole row, including its Id, number, name and code, as one AccessGroup
		/// element under an AccessGroupCollection root, and puts it on the clipboard as text.
		/// Passing false means the data is not kept on the clipboard after the application exits.
		/// </summary>
		public void CopyGroupMenuItemClick(object sender, System.EventArgs e)
		{
			DataTable dt = this.DataSource as DataTable;
			int rc = this.CurrentCell.RowNumber;
			if (rc > -1)
			{
				IDAccessGroup group = new IDAccessGroup();
				group.HWController = _controller.HWAddress;
				group.Id = int.Parse(dt.Rows[rc][0] as string);
				group.Number = (byte)int.Parse(dt.Rows[rc][1] as string);
				group.Name = dt.Rows[rc][2] as string;
				group.EZSUser = (byte)int.Parse(dt.Rows[rc][3] as string);
				for(int i = 0; i < 64; i++)
				{
					group[i] = (byte)int.Parse(dt.Rows[rc][i + 4] as string);
				}
				XmlDocument xml = new XmlDocument();
				xml.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><AccessGroupCollection></AccessGroupCollection>");
				xml.DocumentElement.AppendChild(group.SaveToXml(xml));
				Clipboard.SetDataObject(xml.InnerXml, false);
			}
			else MessageBox.Show(rsNoSelectGroup, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		
		/// <summary>
		/// Overwrites only the 64 rights of the current row, and keeps its Id, number, name and
		/// code. Only an XmlException is swallowed, and other failures are thrown to the caller.
		/// The root and child names are checked in contextMenu_Popup, not here.
		/// </summary>
		public void PasteGroupMenuItemClick(object sender, System.EventArgs e)
		{
			IDataObject dataobj = Clipboard.GetDataObject();
			DataTable dt = this.DataSource as DataTable;
			int rc = this.CurrentCell.RowNumber;
			if (rc > -1)
			{
				if(dataobj.GetDataPresent(DataFormats.Text))
				{
					try
					{
						XmlDocument xml = new XmlDocument();
						xml.LoadXml((string)dataobj.GetData(DataFormats.Text));
						IDAccessGroup adg = new IDAccessGroup(xml.DocumentElement.FirstChild);
						for(int i = 0; i < 64; i++)
						{
							dt.Rows[rc][4 + i] = adg[i].ToString();
						}
					}
					catch(XmlException exc)
					{
						ExceptionEater.Erase(exc);
					}
				}
				else MessageBox.Show(rsClipboardIncorect, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else MessageBox.Show(rsNoSelectGroupInsert, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Stop);
		}

		/// <summary>
		/// Sets every cell whose plan number, after masking off 0x80, equals the deleted plan to
		/// "0", which also drops the flag. The plan is then removed from the shared collection, and
		/// each access column is told so its editor stops offering it.
		/// </summary>
		public void IDTimePlanDeleted(object sender, IDTimePlan plan)
		{			
			// find all occurencies in groups and replace with 0
			DataTable dt = this.DataSource as DataTable;
			for(int i = 0; i < dt.Rows.Count; i++)
			{
				for(int j = 1; j < 65; j++)
				{
					int time = int.Parse(dt.Rows[i][j.ToString()] as string);
					time &= 127;
					if(time == plan.Number) dt.Rows[i][j.ToString()] = "0";
				}
			}
			_timePlans.Remove(plan);
			foreach(DataGridColumnStyle dgstyle in TableStyles[0].GridColumnStyles)
			{
				if(dgstyle is DataGridAccessColumn)
				{		
					(dgstyle as DataGridAccessColumn).RemoveTimePlan(plan);
				}
			}
		}

		/// <summary>
		/// Only the access columns are told about the change. The cells store plan numbers, so
		/// nothing in the table needs rewriting.
		/// </summary>
		public void IDTimePlanChanged(object sender, IDTimePlan plan)
		{
			foreach(DataGridColumnStyle dgstyle in TableStyles[0].GridColumnStyles)
			{
				if(dgstyle is DataGridAccessColumn)
				{		
					(dgstyle as DataGridAccessColumn).ChangeTimePlan(plan);
				}
			}
		}

		/// <summary>
		/// Inserts the plan before the first plan with a higher number, which keeps the list sorted
		/// by number. For example, adding plan 4 to plans 2, 3 and 6 puts it at index 2. The Add
		/// and Subtract keys in OnKeyDown step through the plans in this list order.
		/// </summary>
		public void IDTimePlanAdded(object sender, IDTimePlan plan)
		{
			int index = _timePlans.Count;
			for(int i = 0; i < _timePlans.Count; i++)
			{
				if(_timePlans[i].Number > plan.Number)
				{
					index = i;
					break;
				}
			}
			_timePlans.Insert(index, plan);
			foreach(DataGridColumnStyle dgstyle in TableStyles[0].GridColumnStyles)
			{
				if(dgstyle is DataGridAccessColumn)
				{		
					(dgstyle as DataGridAccessColumn).ChangeTimePlan(plan);
				}
			}
		}

		/// <summary>
		/// Enables paste only when the clipboard text parses as XML with an AccessGroupCollection
		/// root, whose first child is AccessGroup and can be loaded as a group. The group object is
		/// built only to test that it loads.
		/// </summary>
		private void contextMenu_Popup(object sender, EventArgs e)
		{		
			PasteGroupSetting.Enabled = false;
			IDataObject dataobj = Clipboard.GetDataObject();
			try
			{
				if(dataobj.GetDataPresent(DataFormats.Text))
				{
					XmlDocument xml = new XmlDocument();
					xml.LoadXml((string)dataobj.GetData(DataFormats.Text));								
					if(xml.DocumentElement.Name == "AccessGroupCollection" && xml.DocumentElement.FirstChild.Name == "AccessGroup")
					{
						IDAccessGroup group = new IDAccessGroup(xml.DocumentElement.FirstChild);
						PasteGroupSetting.Enabled = true;
					}
				}			
			}
			catch(XmlException exc)
			{
				ExceptionEater.Erase(exc);
			}
		}

		/// <summary>
		/// Lists the members of the current group as an HTML report. A group with Id 0 is reported
		/// as having no members without asking the database. Members are gathered folder by folder.
		/// The report goes to a fixed temp file and opens in IDBrowser only if at least one person
		/// was found.
		/// </summary>
		private void PrintGroupMembersClick(object sender, System.EventArgs e)
		{
			int groupId = int.Parse((this.DataSource as DataTable).Rows[this.CurrentCell.RowNumber]["Id"] as string);
			string groupName = (this.DataSource as DataTable).Rows[this.CurrentCell.RowNumber]["Nazev"] as string;
			if(groupId == 0)
			{
				MessageBox.Show(rsNoMembers, DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			int count = 0;
			IDFolderCollection items = new IDFolderCollection();
			_database.LoadIDStromCollection(items);			
			string caption = rsMembersList + " " + groupName;			
			StringBuilder sb = new StringBuilder();
			sb.Append(HTMLUtils.toHTML());
			sb.Append(HTMLUtils.Header(caption, "body{text-align: left;font-size: 80%;font-family: Sans-Serif;} table{border-collapse: collapse;font-size: 100%;border: 2px solid black;} td{border: 1px solid black;padding: 0.2em;} .paticka{font-size: 75%; margin-top: 1em; margin-bottom: 2em;} h1 {font-size: 120%; font-weight: bold; width: auto; border-bottom: 1px solid black} h2 {font-size: 110%; font-weight: bold;} th {border-right: 1px solid black; border-bottom: 2px solid black; border-top: 2px solid black; padding: 0.1em 0.5em 0.1em 0.5em; margin: 0em; font-size: 100%; font-family: Sans-Serif; font-weight: bold; background-color:#ddd;} .vikend {background-color: #EFD}", ""));
			sb.Append(HTMLUtils.toBody());
			sb.Append(HTMLUtils.th1(caption));
			sb.Append(HTMLUtils.toTable());
			sb.Append(HTMLUtils.toTR());
			sb.Append(HTMLUtils.tableHeaderCell(rsFamily));
			sb.Append(HTMLUtils.tableHeaderCell(rsName));
			sb.Append(HTMLUtils.tableHeaderCell(rsTitle));
			sb.Append(HTMLUtils.tableHeaderCell(rsStromItem));
			sb.Append(HTMLUtils.tcTR());
			foreach(IDFolder item in items)
            {
				IDPersonCollection persons = _database.LoadIDPersonCollection(item, groupId);
				foreach(IDPerson person in persons)
				{
					count++;
					sb.Append(HTMLUtils.toTR());
					sb.Append(person.ToHTMLStringForGroupMembersList());
					sb.Append(HTMLUtils.tcTR());
				}
			}
			sb.Append(HTMLUtils.tcTable());
			sb.Append(HTMLUtils.tcBody());			
			sb.Append(HTMLUtils.tp(string.Format(UtilsText.Manager.psGenerateHTML, DateTime.Now.ToLongDateString())+ " <a href=\"http://www.vendor.example/\">APS 400</a>.", ".paticka"));
			sb.Append(HTMLUtils.tcHTML());
			if(count > 0)
			{
				string file = Path.GetTempPath() + "VallaFenprn.html";
				// If writing fails, the error is shown but the browser still opens the file path,
				// which may hold an earlier report or nothing.
				try
				{
					StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.Unicode, 1024);
					sw.Write(sb);
					sw.Close();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
				}				
				IDBrowser ibr = new IDBrowser();
				Cursor.Current = Cursors.Default;
				ibr.OpenFile(file);
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(rsNoMembers, DiaText.Dictionary[DiaText.INFORMACE], MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Works only on a reader column, whose MappingName is parsed as the reader's hardware
		/// address. It takes the groups from the Groups getter, so edits not yet saved are
		/// included, and keeps those with a non-zero right on that reader. Rows come out folder by
		/// folder, then group by group, and each shows the group name and the plan name, or
		/// rsAlways when the plan is 127.
		/// </summary>
		private void PrintEnabledUserListClick(object sender, System.EventArgs e)
		{
			DataGridCell cell = this.CurrentCell;
			if(cell.ColumnNumber > 2)
			{
				Cursor.Current = Cursors.WaitCursor;
				int readerAddr = int.Parse(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber].MappingName);
				int controllerAddr = this.Controller.HWAddress;
				string readerAlias = this._modules.ContainsModule(controllerAddr, readerAddr).Text;
				IDTimePlanCollection timePlans = this.TimePlans;
				IDAccessGroupCollection groups = this.Groups;
				IDAccessGroupCollection groups2 = new IDAccessGroupCollection();
				foreach(IDAccessGroup group in groups)
				{
					if(group.Rights[readerAddr - 1] != 0) groups2.Add(group);
				}
				IDFolderCollection items = new IDFolderCollection();
				_database.LoadIDStromCollection(items);
				string caption = rsAccessList + " " + readerAlias;
				StringBuilder sb = new StringBuilder();
				sb.Append(HTMLUtils.toHTML());
				sb.Append(HTMLUtils.Header(caption, "body{text-align: left;font-size: 80%;font-family: Sans-Serif;} table{border-collapse: collapse;font-size: 100%;border: 2px solid black;} td{border: 1px solid black;padding: 0.2em;} .paticka{font-size: 75%; margin-top: 1em; margin-bottom: 2em;} h1 {font-size: 120%; font-weight: bold; width: auto; border-bottom: 1px solid black} h2 {font-size: 110%; font-weight: bold;} th {border-right: 1px solid black; border-bottom: 2px solid black; border-top: 2px solid black; padding: 0.1em 0.5em 0.1em 0.5em; margin: 0em; font-size: 100%; font-family: Sans-Serif; font-weight: bold; background-color:#ddd;} .vikend {background-color: #EFD}", ""));
				sb.Append(HTMLUtils.toBody());
				sb.Append(HTMLUtils.th1(caption));
				sb.Append(HTMLUtils.toTable());
				sb.Append(HTMLUtils.toTR());
				sb.Append(HTMLUtils.tableHeaderCell(rsFamily));
				sb.Append(HTMLUtils.tableHeaderCell(rsName));
				sb.Append(HTMLUtils.tableHeaderCell(rsTitle));
				sb.Append(HTMLUtils.tableHeaderCell(rsStromItem));
				sb.Append(HTMLUtils.tableHeaderCell(rsGroup1));
				sb.Append(HTMLUtils.tableHeaderCell(rsAccess));
				sb.Append(HTMLUtils.tcTR());
				foreach(IDFolder item in items)
                {
					foreach(IDAccessGroup group in groups2)
                    {						
						// find time plan alias
						string planAlias = rsAlways;
						int rightsTime = group.Rights[readerAddr - 1];
						// Removes the 0x80 flag, so a stored value of 0x85 looks up plan 5.
						rightsTime &= 127; // odstraneni priznaku doby platnosti karty
						if(rightsTime != 127) // nalezeni konkretniho casoveho planu
                        {
							IDTimePlan plan = timePlans.ContainsPlanNumber(rightsTime);
							planAlias = plan.Text;
						}
						// find users						
						IDPersonCollection persons = _database.LoadIDPersonCollection(item, group.Id);
						foreach(IDPerson person in persons)
                        {
							sb.Append(HTMLUtils.toTR());
							sb.Append(person.ToHTMLStringForAccessList(planAlias, group.Name));
							sb.Append(HTMLUtils.tcTR());
						}
					}											
				}
				sb.Append(HTMLUtils.tcTable());
				sb.Append(HTMLUtils.tcBody());			
				sb.Append(HTMLUtils.tp(string.Format(UtilsText.Manager.psGenerateHTML, DateTime.Now.ToLongDateString())+ " <a href=\"http://www.vendor.example/\">APS 400</a>.", ".paticka"));
				sb.Append(HTMLUtils.tcHTML());
				// Writes to the same temp file as the member report, so each report replaces the
				// last.
				string file = Path.GetTempPath() + "VallaFenprn.html";
				try
				{
					StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.Unicode, 1024);
					sw.Write(sb);
					sw.Close();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
				}				
				IDBrowser ibr = new IDBrowser();
				Cursor.Current = Cursors.Default;
				ibr.OpenFile(file);
			}
			else MessageBox.Show(rsReaderNotSelected, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Raises SaveSettingRequested; the listener does the saving. The Ctrl+S key in OnKeyDown
		/// calls this.
		/// </summary>
		public void SaveSetting()
		{
			if(SaveSettingRequested != null)
			{
				SaveSettingRequested(this, EventArgs.Empty);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// AccessGrid
			// 
			this.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(244)), ((byte)(247)), ((byte)(252)));
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The {0} placeholder receives the new group's number.
		/// </summary>
		[Translatable]
		public static string rsNewGroup = "Nová skupina {0}";
		/// <summary>
		/// MAX_GROUP is read once, when the type initializes, to build this message.
		/// </summary>
		[Translatable]
		public static string rsMaxGroups = "Maximálního počtu (" + VallaFen.Core.IDAccessGroupCollection.MAX_GROUP + ") přístupových skupin již bylo dosaženo.";
		[Translatable]
		public static string rsNullDatabase = "V databázi \"null\" nelze ověřit počet uživatelů s přiřazenou skupinou '{0}'!";
		[Translatable]
		public static string rsDeleteGroups = "Opravdu si přejete odstranit přístupovou skupinu '{0}'?";
		/// <summary>
		/// The {0} placeholder is the group name and {1} is the user count.
		/// </summary>
		[Translatable]
		public static string rsDeleteGroupsUser = "Opravdu si přejete odstranit přístupovou skupinu '{0}', kterou využívá {1} uživatelů?";
		[Translatable]
		public static string rsNoSelectGroup = "Není vybrána žádná přístupová skupina.";
		[Translatable]
		public static string rsClipboardIncorect = "Data ve schránce nemají požadovaný formát.";
		[Translatable]
		public static string rsNoSelectGroupInsert = "Není vybrána přístupová skupina pro vložení dat.";
		[Translatable]
		public static string rsReaderNotSelected = "Není vybrán sloupec se čtecím modulem.";
		[Translatable]
		public static string rsAccessList = "Seznam oprávněných uživatelů pro modul";
		[Translatable]
		public static string rsMembersList = "Seznam členů skupiny";
		[Translatable]
		public static string rsAlways = "vždy";
		[Translatable]
		public static string rsFamily = "Příjmení";
		[Translatable]
		public static string rsName = "Jméno";
		[Translatable]
		public static string rsTitle = "Titul";
		[Translatable]
		public static string rsStromItem = "Organizační složka";
		[Translatable]
		public static string rsGroup1 = "Skupina";
		[Translatable]
		public static string rsAccess = "Přístup";
		[Translatable]
		public static string rsNoMembers = "Vybraná přístupová skupina nemá žádné členy.";

		public event EventHandler SaveSettingRequested;

		/// <summary>
		/// Gives the hardware address for groups built by the Groups getter and for clipboard
		/// copies, and is needed by both.
		/// </summary>
		private IDController _controller;
		/// <summary>
		/// Needed for delete and for both reports. Only delete checks it for null.
		/// </summary>
		private IDDatabase _database;
	
		/// <summary>
		/// The same collection is passed to every access column and is changed in place by the time
		/// plan handlers.
		/// </summary>
		private IDTimePlanCollection _timePlans;
		private IDModuleDefinitionCollection _modules;
		private ContextMenu contextMenu;
		private MenuItem PasteGroupSetting;
		private MenuItem AccessEditorVisibilityMenuItem;
		private MenuItem NewGroupMenuItem;
		private MenuItem DeleteGroupMenuItem;
		private MenuItem CopyGroupMenuItem;
		private MenuItem PrintEnabledUserList;
		private MenuItem PrintAccessGroupMembers;
		/// <summary>
		/// Starts false, so the first call to the AccessEditorVisible setter with false does
		/// nothing.
		/// </summary>
		private bool _accesEditorVisible;

        private bool _firstChange = true;
	}
}
