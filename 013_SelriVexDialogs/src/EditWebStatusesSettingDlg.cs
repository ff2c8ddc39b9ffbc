/*
 * Lets the user view, add, edit, delete and reorder status records, and writes the result back to
 * the database only when the dialog closes with OK. Edit loads the statuses and icons and binds
 * the statuses to the grid through a BindingSource. All handlers change only that in-memory list,
 * and they use grid row indexes directly as list indexes. After OK, statuses flagged as changed
 * are saved, and loaded statuses that are no longer in the list are deleted by id.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using VallaFen.Database;
using VallaFen.Core;
using SelriVex.Dialogs;
using RALLARIO.Winform.Translations;





namespace SelriVex.Dialogs
{
	public partial class EditWebStatusesSettingDlg : Form, ITranslatable
	{
		private IDDatabase _database;
		/// <summary>
		/// Bound list shared with _bindingSource; adds and removals made through the binding source
		/// change this list, which Edit reads after the dialog closes.
		/// </summary>
		private List<DRStatus> _statuses;
		/// <summary>
		/// Icon choices passed on to EditWebStatusDlg; Edit puts a placeholder entry with id 0 and
		/// no image at index 0.
		/// </summary>
		private List<DRIcon> _icons;

		private BindingSource _bindingSource = new BindingSource();

		/// <summary>
		/// The {0} placeholder receives the number of selected rows in DeleteStatuses.
		/// </summary>
		[Translatable]
		private static string rsReallyDeleteStatuses = "Do you really want to delete selected statuses ({0})?";
		[Translatable]
		private static string rsSystemStatusDelete = "The selection contains a system status, which cannot be deleted.";
		[Translatable]
		private static string rsSystemStatusEdit = "The system status cannot be edited.";
		[Translatable]
		private static string rsNone = "--none--";

		public string Caption
		{
			get => Text;
			set => Text = value;
		}


		/// <summary>
		/// With AutoGenerateColumns off, only the three designer columns appear, each bound through
		/// its DataPropertyName.
		/// </summary>
		public EditWebStatusesSettingDlg()
		{
			InitializeComponent();
			LoadStrings();
			
			dataGridViewStatuses.AutoGenerateColumns = false;
			dataGridViewStatuses.DataSource = _bindingSource;
		}




		/// <summary>
		/// The OK, Cancel and Help names are removed because their texts come from the shared
		/// DiaText strings set in LoadStrings.
		/// </summary>
		public NameValueCollection GetNames()
		{
			var names = TranslationManager.GetNames(this);
			names.Remove(buttonOK.Name);
			names.Remove(buttonCancel.Name);
			names.Remove(buttonHelp.Name);
			return names;
		}


		/// <summary>
		/// Runs after the translation load so the shared button texts replace whatever it set.
		/// </summary>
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
				string st = "file://";
				string executionPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				st += executionPath + Path.DirectorySeparatorChar + DiaText.UsersGuideFileName;
				Process.Start(st);
			}
			catch
			{
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}



		/// <summary>
		/// Alt+T while OK has focus opens translation for this dialog.
		/// </summary>
		private void buttonOK_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
			{
				TranslationManager.Manager.Translate(this);
			}
		}


		/// <summary>
		/// Main Dialog edit method.
		/// Open the dialog for edit statuses configuration.
		/// If OK button pressed => changes are saved in the database and method return true.
		/// If Cancel button pressed => no changes are saved in the database and method return false.
		/// </summary>
		/// <param name="database">IDDatabase</param>
		/// <returns>bool</returns>
		public static bool Edit(IDDatabase database)
		{
			EditWebStatusesSettingDlg dlg = new EditWebStatusesSettingDlg();
			dlg._database = database;
			dlg._statuses = database.LoadAllDisplayResourceStatuses();
			dlg._icons = database.LoadAllDisplayResourceIcons();
			
			// insert variant "--none--"
			dlg._icons.Insert(0, new DRIcon(0, rsNone, null));

			// make a copy of loaded statuses for comparation what to delete from DB (at the end)
			DRStatus[] deletedStatusesArrray = new DRStatus[dlg._statuses.Count];
			dlg._statuses.CopyTo(deletedStatusesArrray);
			List<DRStatus> deletedStatuses = deletedStatusesArrray.ToList();

			dlg._bindingSource.DataSource = dlg._statuses;
			dlg._bindingSource.Sort = "Ordering ASC";
			
			bool dlgError = false;
			try
			{
				Cursor.Current = Cursors.WaitCursor;

			}
			catch (Exception ex)
			{
				dlgError = true;
				MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

			if (dlgError)
				return false;

			
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				foreach (var status in dlg._statuses)
				{
					if (status.Changed)
					{
						database.SaveDRStatus(status);
					}

					// Each status still in the list is dropped from the snapshot by IdStatus, so
					// what is left was loaded but removed in the dialog. Example: loaded ids 1, 2,
					// 3 and user deleted 2; ids 1 and 3 are dropped and 2 is deleted from the
					// database.
					var toRemove = deletedStatuses.Find(x => x.IdStatus == status.IdStatus);
					if (toRemove != null)
						deletedStatuses.Remove(toRemove);
				}


				// remove deleted items
				foreach (var deletedStatus in deletedStatuses)
				{
					database.DeleteDRStatus(deletedStatus.IdStatus);
				}

				return true;
			}
			return false;
		}




		private void buttonOK_Click(object sender, EventArgs e)
		{

		}



		/// <summary>
		/// Edit, Up and Down need exactly one selected row, Up is off on the first row and Down on
		/// the last; Delete accepts any non-empty selection.
		/// </summary>
		private void dataGridViewStatuses_SelectionChanged(object sender, EventArgs e)
		{

			if (dataGridViewStatuses.SelectedRows.Count == 1)
			{
				buttonEditStatus.Enabled = true;
				buttonUp.Enabled = dataGridViewStatuses.SelectedRows[0].Index > 0;
				buttonDown.Enabled = dataGridViewStatuses.SelectedRows[0].Index < dataGridViewStatuses.Rows.Count - 1;
			}
			else
			{
				buttonEditStatus.Enabled = false;
				buttonUp.Enabled = false;
				buttonDown.Enabled = false;
			}

			if (dataGridViewStatuses.SelectedRows.Count > 0)
			{
				buttonDeleteStatus.Enabled = true;
			}
			else
			{
				buttonDeleteStatus.Enabled = false;
			}
		}

		private void DeleteStatuses()
		{
			if (dataGridViewStatuses.SelectedRows.Count > 0)
			{
				// check selected statuses
				foreach (var selected in dataGridViewStatuses.SelectedRows)
				{
					// A single system status in the selection cancels the whole deletion before
					// the question is asked, so nothing is removed.
					var sel = selected as DataGridViewRow;
					var status = (sel.DataBoundItem as DRStatus);
					if (status.IsSystemStatus)
					{
						// system can't change
						MessageBox.Show(rsSystemStatusDelete, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				}

				// confirmation of delete
				string question = string.Format(rsReallyDeleteStatuses, dataGridViewStatuses.SelectedRows.Count);

				// Button2 makes No the default answer.
				if (ExtendedMessageBox.Show(question, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, true, false, false, this) == DialogResult.Yes)
				{
					foreach (DataGridViewRow selected in dataGridViewStatuses.SelectedRows)
					{
						_bindingSource.Remove(selected.DataBoundItem as DRStatus);
					}
				}
			}
		}



		private void buttonDeleteStatus_Click(object sender, EventArgs e)
		{
			DeleteStatuses();
		}


		/// <summary>
		/// Swaps the Ordering values of the selected row and the row above, then rebuilds both list
		/// entries to match. Example: selected index 3 gives sel 2; both removals at 2 take out
		/// items 2 and 3, inserting above at 2 and then below at 2 leaves below at 2 and above at
		/// 3, and row 2 is selected.
		/// </summary>
		private void MoveUp()
		{
			if (dataGridViewStatuses.SelectedRows.Count == 1 && dataGridViewStatuses.SelectedRows[0].Index > 0)
			{
				int sel = dataGridViewStatuses.SelectedRows[0].Index - 1;
				var below = _bindingSource.List[sel + 1] as DRStatus;
				var above = _bindingSource.List[sel] as DRStatus;
				int order = below.Ordering;
				below.Ordering = above.Ordering;
				above.Ordering = order;
				_bindingSource.RemoveAt(sel);
				_bindingSource.RemoveAt(sel);
				_bindingSource.Insert(sel, above);
				_bindingSource.Insert(sel, below);
				dataGridViewStatuses.ClearSelection();
				dataGridViewStatuses.Rows[sel].Selected = true;
				if (buttonUp.Enabled)
					buttonUp.Focus();
			}
		}


		private void buttonUp_Click(object sender, EventArgs e)
		{
			MoveUp();
		}


		/// <summary>
		/// Mirror of MoveUp with sel as the selected index: after the two removals and inserts the
		/// lower item sits at sel and the upper at sel + 1, which becomes the selected row.
		/// </summary>
		private void MoveDown()
		{
			if (dataGridViewStatuses.SelectedRows.Count == 1 && dataGridViewStatuses.SelectedRows[0].Index < dataGridViewStatuses.Rows.Count - 1)
			{
				int sel = dataGridViewStatuses.SelectedRows[0].Index;
				var above = _bindingSource.List[sel] as DRStatus;
				var below = _bindingSource.List[sel + 1] as DRStatus;
				int order = above.Ordering;
				above.Ordering = below.Ordering;
				below.Ordering = order;
				_bindingSource.RemoveAt(sel);
				_bindingSource.RemoveAt(sel);
				_bindingSource.Insert(sel, above);
				_bindingSource.Insert(sel, below);
				dataGridViewStatuses.ClearSelection();
				dataGridViewStatuses.Rows[sel + 1].Selected = true;
				if (buttonDown.Enabled)
					buttonDown.Focus();
			}
		}




		private void buttonDown_Click(object sender, EventArgs e)
		{
			MoveDown();
		}


		private void buttonEditStatus_Click(object sender, EventArgs e)
		{
			EditStatus();
		}


		private void dataGridViewStatuses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			EditStatus();
		}



		/// <summary>
		/// Edits a clone so a cancelled edit leaves the bound item untouched; a non-null result
		/// replaces the entry at the same index, and system statuses only get a warning.
		/// </summary>
		private void EditStatus()
		{
			if (dataGridViewStatuses.SelectedRows.Count == 1)
			{
				var row = _bindingSource.List[dataGridViewStatuses.SelectedRows[0].Index] as DRStatus;
				if (!row.IsSystemStatus)
				{
					int sel = dataGridViewStatuses.SelectedRows[0].Index;
					DRStatus r = _bindingSource.List[sel] as DRStatus;
					r = r.Clone() as DRStatus;
					r = EditWebStatusDlg.Edit(r, _icons);
					if (r != null)
					{
						_bindingSource.RemoveAt(sel);
						_bindingSource.Insert(sel, r);
						dataGridViewStatuses.ClearSelection();
						dataGridViewStatuses.Rows[sel].Selected = true;
					}
				}
				else
				{
					MessageBox.Show(rsSystemStatusEdit, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}




		private void buttonNewStatus_Click(object sender, EventArgs e)
		{
			newStatus();
		}


		/// <summary>
		/// The new status gets Ordering 1 in an empty list, otherwise the last row's Ordering plus
		/// one, so 7 gives 8. It is added at the end only when EditWebStatusDlg.Edit returns
		/// non-null, and the object inserted is emptyStatus itself.
		/// </summary>
		private void newStatus()
		{
			int newRow = dataGridViewStatuses.Rows.Count;
			DRStatus emptyStatus = new DRStatus();
			emptyStatus.Ordering = 1; // default ordering  value
			if (dataGridViewStatuses.Rows.Count > 0)
			{
				emptyStatus.Ordering = (_bindingSource.List[dataGridViewStatuses.Rows.Count - 1] as DRStatus).Ordering + 1;
			}
			if (EditWebStatusDlg.Edit(emptyStatus, _icons) != null)
			{
				_bindingSource.Insert(newRow, emptyStatus);
				dataGridViewStatuses.ClearSelection();
				dataGridViewStatuses.Rows[newRow].Selected = true;
			}
		}

		/// <summary>
		/// Only system status rows get the colour from GetDataGridViewBackColor; other rows keep
		/// their default style.
		/// </summary>
		private void dataGridViewStatuses_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			DRStatus obj = (DRStatus)dataGridViewStatuses.Rows[e.RowIndex].DataBoundItem;
			if (!obj.IsSystemStatus)
				return;

			dataGridViewStatuses.Rows[e.RowIndex].DefaultCellStyle.BackColor = obj.GetDataGridViewBackColor();
		}
	 
	}
}
