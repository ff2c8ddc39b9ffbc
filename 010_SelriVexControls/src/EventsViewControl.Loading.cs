/*
 * Adds filter conditions from the condition editor to a list of condition controls, reloads
 * archive events through an ArchiveEventsThread reader, and fills each loaded event with display
 * text looked up in the control's in-memory dictionaries. RefreshEvents turns every enabled
 * condition into a where clause and picks a date range. It then replaces any previous reader and
 * asks for page 0. The reader's callbacks are marshalled onto the UI thread, where they bind the
 * page to the grid, restore the last single selection and update the paging buttons.
 * FillConditionStrings maps a stored condition's ids back to display strings and resets ids it
 * cannot resolve to -1, meaning "all".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using RALLARIO.Winform.Translations;
using System.Globalization;
using VallaFen.Core;
using SelriVex.Dialogs;
using VallaFen.Database;

namespace SelriVex.Controls
{
	public partial class EventsViewControl : System.Windows.Forms.UserControl, ITranslatable, IControl
	{
		// ------------------------------------------------------------------

		private void buttonAddToView_Click(object sender, EventArgs e)
		{
			// Taken before GetCondition copies the editor values into the condition, so the
			// refresh question at the end of this method uses the state from before this click.
			bool conditionChanged = ConditionChanged();
			EventsViewCondition condition = null;

			// The panel's Tag holds the condition being edited; a new one is stored there when
			// none exists, so later clicks update the same object.
			if (panelConditionsContainer.Tag is EventsViewCondition)
			{
				condition = (EventsViewCondition)panelConditionsContainer.Tag;
			}
			else
			{
				condition = new EventsViewCondition();
				panelConditionsContainer.Tag = condition;
			}

			ulong cardCode = 0;
			// The ID text is checked only when the box's Tag is null and the text is not empty; it
			// must then parse as hexadecimal, e.g. "1A2B" passes while "XYZ" shows the warning and
			// leaves the text selected for correction.
			if (textBoxID.Tag == null && textBoxID.Text != string.Empty &&
				!ulong.TryParse(textBoxID.Text, System.Globalization.NumberStyles.HexNumber, null, out cardCode))
			{
				MessageBox.Show(string.Format(rsIvalidIdFormat, textBoxID.Text), DiaText.WARNING,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxID.Select();
				textBoxID.SelectAll();
				return;
			}
			// Any non-empty user text with a null Tag is rejected, so typed text alone is never
			// accepted as a user.
			if (textBoxUser.Tag == null && textBoxUser.Text != string.Empty)
			{
				MessageBox.Show(string.Format(rsInvalidUserText, textBoxUser.Text), DiaText.WARNING,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxUser.Select();
				textBoxUser.SelectAll();
				return;
			}

			GetCondition(condition);
			condition.Changed = false;

			// An empty condition needs explicit confirmation; the default button is No, so
			// pressing Enter hides the filter without adding anything.
			if (condition.Empty && MessageBox.Show(rsConditionDoesNotContainsAnyArguments, DiaText.QUESTION, MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
			{
				HideFilter();
				return;
			}

			// An unnamed condition must be named through a dialog; cancelling aborts the add, and
			// the condition stays in the panel Tag with no list control created for it.
			if (condition.Name == string.Empty)
			{
				EditTextDlg dlg = new EditTextDlg(rsEditConditionNameDialogCaption, rsEditConditionNameDialogMessage, false);
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					condition.Name = dlg.Value;
					labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, condition.Name);
				}
				else
					return;
			}

			bool controlFound = false;
			// The typed foreach casts every child, so the panel must hold only
			// EventsViewConditionControl instances or an InvalidCastException is thrown.
			foreach (EventsViewConditionControl item in panelConditionsContainer.Controls)
			{
				if (item != null)
				{
					// Matching is by reference. The control that already holds this condition is
					// re-assigned it and selected, and every other control is deselected.
					if (item.Condition == condition)
					{
						item.Condition = condition;
						condition.Changed = false;
						item.Selected = true;
						controlFound = true;
					}
					else
						item.Selected = false;
				}
			}

			// No existing control holds this condition, so a new one is created, wired to the
			// edit, delete and rename handlers, docked to the top and selected.
			if (!controlFound)
			{
				EventsViewConditionControl control = new EventsViewConditionControl();
				control.EditConditionRequested += new EventHandler(control_EditConditionRequested);
				control.DeleteConditionRequested += new EventHandler(control_DeleteConditionRequested);
				control.NameChanged += new EventHandler(control_NameChanged);
				control.Condition = condition;
				condition.Changed = false;
				control.Dock = DockStyle.Top;
				control.Selected = true;
				panelConditionsContainer.Controls.Add(control);
			}

			if (SetCondition(null))
			{
				HideFilter();
			}

			// A reload is offered only when the condition had changed and is enabled; a disabled
			// condition does not affect the event query.
			if (conditionChanged && condition.Enabled && MessageBox.Show(rsUsedConditionChangedRefreshQuestion, DiaText.QUESTION,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				RefreshEvents();
			}
		}

		// ------------------------------------------------------------------

		private void dataGridViewSystemEvents_KeyDown(object sender, KeyEventArgs e)
		{
			// Kept until KeyUp clears it, so other handlers can see which key is currently held
			// down on the grid.
			_lastDataGridViewEventsKeyDownEventArgs = e;
			// Keys.Subtract and Keys.Add are the numeric keypad keys; Ctrl+0 resets the font size
			// from either the main row or the keypad.
			if (e.KeyCode == System.Windows.Forms.Keys.Subtract && e.Modifiers == System.Windows.Forms.Keys.Control)
			{
				FontSizeSubtract();
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Add && e.Modifiers == System.Windows.Forms.Keys.Control)
			{
				FontSizeAdd();
			}
			if (e.KeyCode == System.Windows.Forms.Keys.NumPad0 || e.KeyCode == System.Windows.Forms.Keys.D0)
			{
				if (e.Modifiers == System.Windows.Forms.Keys.Control)
				{
					FontSizeDefault();
				}
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// Marked handled so the grid does not apply its own Enter handling. The loop
				// deselects rows one at a time while tracking the smallest index; e.g. with rows
				// 7, 3 and 5 selected, only row 3 is reselected and its detail shown.
				e.Handled = true;
				if (dataGridViewSystemEvents.SelectedRows.Count > 0)
				{
					int rowIndex = int.MaxValue;
					while (dataGridViewSystemEvents.SelectedRows.Count > 0)
					{
						if (rowIndex > dataGridViewSystemEvents.SelectedRows[0].Index)
							rowIndex = dataGridViewSystemEvents.SelectedRows[0].Index;
						dataGridViewSystemEvents.SelectedRows[0].Selected = false;
					}
					dataGridViewSystemEvents.Rows[rowIndex].Selected = true;
					ShowEventDetail(rowIndex);
				}
			}
		}

		// ------------------------------------------------------------------

		private void dataGridViewSystemEvents_KeyUp(object sender, KeyEventArgs e)
		{
			_lastDataGridViewEventsKeyDownEventArgs = null;
		}

		// ------------------------------------------------------------------
		private void textBoxName_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (e.Modifiers == Keys.None)
				{
					// Enter without modifiers in the name box acts like the Add button.
					buttonAddToView_Click(this, EventArgs.Empty);
				}
			}
		}

		// ------------------------------------------------------------------
		#region Private Functions
		// ------------------------------------------------------------------

		private void CloseThread()
		{
			// All four handlers are detached before Close, so callbacks from the old reader no
			// longer reach this control; the field is then nulled, which EnablePreviousNextButtons
			// treats as "no reader".
			if (_thread != null)
			{
				_thread.OnPage -= new ArchiveEventsThread.PageReadEventHandler(_thread_OnPage);
				_thread.OnDataRead -= new EventHandler(_thread_OnDataRead);
				_thread.OnPageRead -= new EventHandler(_thread_OnPageRead);
				_thread.OnException -= new ArchiveEventsThread.ExceptionEventHandler(_thread_OnException);
				_thread.Close();
				_thread = null;
			}
		}

		// ------------------------------------------------------------------

		public void RefreshEvents()
		{
			panelRefresh.Visible = false;
			// Rows are collected from the selected cells so that cell selection also counts. The
			// event id is remembered only for exactly one row, so _thread_OnPage can reselect it;
			// otherwise the previous id is kept.
			List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
			foreach (DataGridViewCell cell in dataGridViewSystemEvents.SelectedCells)
			{
				if (!selectedRows.Contains(cell.OwningRow))
					selectedRows.Add(cell.OwningRow);
			}
			if (selectedRows.Count == 1)
			{
				ArchiveEvent ev = selectedRows[0].DataBoundItem as ArchiveEvent;
				_lastSelectedEventId = ev.Id;
			}
			CloseThread();

			List<WhereClause> filters = new List<WhereClause>();
			// Only enabled conditions get an index, e.g. enabled, disabled, enabled gives 0 and 1
			// to the two clauses.
			int index = 0;
			foreach (EventsViewConditionControl control in panelConditionsContainer.Controls)
			{
				if (control != null && control.Condition.Enabled)
				{
					filters.Add(control.Condition.GetWhereClause(_database.LoggedInUser, index));
					index++;
				}
			}
			splitContainerEventsHorizontal_Panel1_SizeChanged(this, EventArgs.Empty);
			// The grid stays unbound and hidden, with the progress bar shown and saving disabled,
			// until the reader reports a page, data or an error.
			dataGridViewSystemEvents.DataSource = null;
			if (DisableSaveMenuItem != null)
				DisableSaveMenuItem(this, EventArgs.Empty);
			dataGridViewSystemEvents.Visible = false;
			progressBar1.Visible = true;
			// This wide default range is used for any setting not handled in the switch below.
			DateTime dateFrom = new DateTime(2000, 1, 1),
					 dateTo = new DateTime(3000, 1, 1);
			switch (TimePeriodFilterSetting)
			{
				// With D as today at 00:00, LastDay covers D to D+1, i.e. all of today. Yesterday
				// covers D-1 to D. LastWeek covers D-6 to D+1, seven days including today.
				// LastMonth covers one calendar month back from D+1.
				case IDDatabase.TimePeriodFilterSettings.LastDay:
					dateTo = DateTime.Now.Date;
					dateTo = dateTo.AddDays(1);
					dateFrom = dateTo.AddDays(-1);
					break;
				case IDDatabase.TimePeriodFilterSettings.Yesterday:
					dateTo = DateTime.Now.Date;
					dateFrom = dateTo.AddDays(-1);
					break;
				case IDDatabase.TimePeriodFilterSettings.LastWeek:
					dateTo = DateTime.Now.Date;
					dateTo = dateTo.AddDays(1);
					dateFrom = dateTo.AddDays(-7);
					break;
				case IDDatabase.TimePeriodFilterSettings.LastMonth:
					dateTo = DateTime.Now.Date;
					dateTo = dateTo.AddDays(1);
					dateFrom = dateTo.AddMonths(-1);
					break;
				case IDDatabase.TimePeriodFilterSettings.Custom:
					// Custom takes both pickers' values as they are, time of day included.
					dateFrom = dateTimePickerDateFrom.Value;
					dateTo = dateTimePickerDateTo.Value;
					break;
			}

			_thread = new ArchiveEventsThread(dateFrom, dateTo, _assignedModules, filters,
				_database, _pageSize, _newEventsFirst);
			// Handlers are attached before Open and GetPage(0), so no callback from the first page
			// is missed.
			_thread.OnPage += new ArchiveEventsThread.PageReadEventHandler(_thread_OnPage);
			_thread.OnDataRead += new EventHandler(_thread_OnDataRead);
			_thread.OnPageRead += new EventHandler(_thread_OnPageRead);
			_thread.OnException += new ArchiveEventsThread.ExceptionEventHandler(_thread_OnException);
			_thread.Open();
			_thread.GetPage(0);
		}

		// ------------------------------------------------------------------

		private void _thread_OnException(object sender, Exception exception)
		{
			// Reader callbacks can arrive on another thread. Invoke re-runs this same handler
			// synchronously on the UI thread, and the early return keeps the body from running
			// twice.
			if (this.InvokeRequired)
			{
				Invoke(new ArchiveEventsThread.ExceptionEventHandler(_thread_OnException), sender, exception);
				return;
			}
			// The reader is closed first, and the grid is made visible again so the control stays
			// usable after the error message.
			CloseThread();

			progressBar1.Visible = false;
			dataGridViewSystemEvents.Visible = true;

			MessageBox.Show(exception.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		// ------------------------------------------------------------------

		private void _thread_OnPageRead(object sender, EventArgs e)
		{
			// Same UI restore as _thread_OnDataRead: hide progress, show the grid and recompute
			// the paging buttons.
			if (this.InvokeRequired)
			{
				Invoke(new EventHandler(_thread_OnPageRead), sender, e);
				return;
			}

			progressBar1.Visible = false;
			dataGridViewSystemEvents.Visible = true;
			EnablePreviousNextButtons((ArchiveEventsThread)sender);
		}

		// ------------------------------------------------------------------

		private void _thread_OnDataRead(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				Invoke(new EventHandler(_thread_OnDataRead), sender, e);
				return;
			}
			progressBar1.Visible = false;
			dataGridViewSystemEvents.Visible = true;
			EnablePreviousNextButtons((ArchiveEventsThread)sender);
		}

		// ------------------------------------------------------------------

		private void _thread_OnPage(object sender, List<ArchiveEvent> page)
		{
			// Each event is filled with display text before binding. The flag records whether the
			// previously selected event is on this page.
			if (this.InvokeRequired)
			{
				Invoke(new ArchiveEventsThread.PageReadEventHandler(_thread_OnPage), sender, page);
				return;
			}
			try
			{
				progressBar1.Visible = false;
				dataGridViewSystemEvents.Visible = true;

				bool found = false;
				foreach (ArchiveEvent ev in page)
				{
					FillEvent(ev);
					if (ev.Id == _lastSelectedEventId)
						found = true;
				}
				dataGridViewSystemEvents.DataSource = page;
				// An empty page shows the "no events" panel and disables saving; a non-empty page
				// does the reverse.
				if (page.Count > 0)
				{
					if (EnableSaveMenuItem != null)
						EnableSaveMenuItem(this, EventArgs.Empty);
					panelNoEventsFound.Visible = false;
				}
				else
				{
					if (DisableSaveMenuItem != null)
						DisableSaveMenuItem(this, EventArgs.Empty);
					panelNoEventsFound.Visible = true;
				}
				if (found)
				{
					// CurrentCell must be a visible cell, so the first visible column of the
					// matching row is used to restore the selection.
					foreach (DataGridViewRow row in dataGridViewSystemEvents.Rows)
					{
						if (((ArchiveEvent)row.DataBoundItem).Id == _lastSelectedEventId)
						{
							for (int i = 0; i < dataGridViewSystemEvents.Columns.Count; i++)
							{
								if (dataGridViewSystemEvents.Columns[i].Visible)
								{
									dataGridViewSystemEvents.CurrentCell = row.Cells[i];
									break;
								}
							}
							break;
						}
					}
				}
				EnablePreviousNextButtons((ArchiveEventsThread)sender);
			}
			catch (Exception x)
			{
				// Errors from filling or binding are shown here; because this body runs through
				// Invoke, they would otherwise propagate back to the reader's thread.
				MessageBox.Show(x.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		// ------------------------------------------------------------------

		private void EnablePreviousNextButtons(ArchiveEventsThread thread)
		{
			// Reads the _thread field, not the parameter. Previous needs a page before the current
			// one, and Next needs an already loaded page after it; e.g. CurrentPage 1 of
			// PagesLoaded 3 enables both, and CurrentPage 2 disables Next.
			if (_thread != null)
			{
				_buttonPreviousPage.Enabled = _thread.CurrentPage > 0;
				_buttonNextPage.Enabled = _thread.CurrentPage < _thread.PagesLoaded - 1;
			}
			else
			{
				_buttonPreviousPage.Enabled = false;
				_buttonNextPage.Enabled = false;
			}
		}

		// ------------------------------------------------------------------

		private void FillEvent(ArchiveEvent ev)
		{
			try
			{
				IDController cont = null;
				// Names from the lookups are used only when the event carries no stored string of
				// its own. Only in this branch is cont set, which the cause decoding below depends
				// on.
				if (ev.ControllerString == string.Empty)
				{
					if (_assignedControllers.ContainsKey(ev.ControllerAddress))
					{
						cont = _assignedControllers[ev.ControllerAddress];
						ev.ControllerName = cont.Name;
						ev.ControllerFound = true;
					}
					else
						ev.ControllerName = ev.ControllerName;
				}
				if (ev.ModuleString == string.Empty)
				{
					// Modules are keyed as controller*256 + module, e.g. controller 2, module 5
					// gives 517.
					if (_assignedModules.ContainsKey(ev.ControllerAddress * 256 + ev.ModuleAddress))
					{
						ev.ModuleText = _assignedModules[ev.ControllerAddress * 256 + ev.ModuleAddress].Text;
						ev.ModuleFound = true;
					}
					else
						ev.ModuleText = ev.ModuleText;
				}
				// Events are keyed as module + controller*256 + eventID*65536, e.g. event 73 on
				// that module gives 4784645. Alert text and level are always taken from the table;
				// only the description depends on an empty EventString.
				if(_assignedEvents.ContainsKey(ev.ModuleAddress + ev.ControllerAddress * 256 + ev.EventID * 65536))
				{
					IDSystemEvent evt = _assignedEvents[ev.ModuleAddress + ev.ControllerAddress * 256 + ev.EventID * 65536];
					if (ev.EventString == string.Empty)
						ev.EventText = evt.Description;
					ev.AlertText = evt.Alert;
					ev.AlertLevel = evt.AlertLevel;
					ev.EventFound = true;
				}
				else
					ev.EventText = ev.EventText;

				// The person tuple holds name, function, workplace, folder id and flags in Item1
				// to Item5. Folder text is set only when that folder is known.
				if (ev.Id_Person > 0 && ev.PersonText == string.Empty)
				{
					if (_assignedPersons.ContainsKey(ev.Id_Person))
					{
						ev.PersonText = _assignedPersons[ev.Id_Person].Item1;
						ev.FunctionText = _assignedPersons[ev.Id_Person].Item2;
						ev.WorkplaceText = _assignedPersons[ev.Id_Person].Item3;
						ev.FolderId = _assignedPersons[ev.Id_Person].Item4;
						if (_assignedFolders.ContainsKey(_assignedPersons[ev.Id_Person].Item4))
							ev.FolderText = _assignedFolders[_assignedPersons[ev.Id_Person].Item4].Name;
						ev.PersonFlags = _assignedPersons[ev.Id_Person].Item5;
					}
				}

				// Card text comes from the card id, and only when the event has a non-null card
				// code.
				if (ev.CardText == string.Empty && !ev.CardCode.IsNull() && _assignedCards.ContainsKey(ev.Id_Card))
				{
					ev.CardText = _assignedCards[ev.Id_Card];
				}

				// Key codes are decoded through the description tables only for a looked-up
				// controller with Flags == 1 and events 73 or 235. Every other case, including
				// events with a stored controller string (cont stays null), shows the code as a
				// decimal number.
				if (ev.CauseString == string.Empty)
				{
					if (cont != null && cont.Flags == 1)
					{
						switch (ev.EventID)
						{
							case 73:
								ev.CauseString = IDSEventDescription.GetDescription((byte)ev.KeyCode);
								break;
							case 235:
								ev.CauseString = AperioEventDescription.GetDescription((byte)ev.KeyCode);
								break;
							default:
								ev.CauseString = ev.KeyCode.ToString();
								break;
						}
					}
					else
						ev.CauseString = ev.KeyCode.ToString();
				}
			}
			catch
			{
				throw;
			}
		}

		// ------------------------------------------------------------------

		private void splitContainerEventsHorizontal_Panel1_SizeChanged(object sender, EventArgs e)
		{
			// With the filter panel shown, the bar is centred in the space below it; e.g. client
			// height 500, filter 100, bar 20 gives Top (500-100-20)/2+100 = 290. The bar is half
			// the client width and centred horizontally.
			if (panelFilterContainer.Visible)
				progressBar1.Top = (panelEventsContainer.ClientSize.Height - panelFilterContainer.Height - progressBar1.Height) / 2 + panelFilterContainer.Height;
			else
				progressBar1.Top = (panelEventsContainer.ClientSize.Height - progressBar1.Height) / 2;
			progressBar1.Width = panelEventsContainer.ClientSize.Width / 2;
			progressBar1.Left = (panelEventsContainer.Width - progressBar1.Width) / 2;
		}

		// ------------------------------------------------------------------

		private void dataGridViewSystemEvents_VisibleChanged(object sender, EventArgs e)
		{
			// RefreshEvents hides the grid while loading, so this makes the refresh button
			// unavailable until a callback shows the grid again.
			if (dataGridViewSystemEvents.Visible)
			{
				if (EnableRefreshButton != null)
					EnableRefreshButton(this, EventArgs.Empty);
			}
			else
			{
				if (DisableRefreshButton != null)
					DisableRefreshButton(this, EventArgs.Empty);
			}
		}

		// ------------------------------------------------------------------

		private void dataGridViewSystemEvents_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			// Alert levels 1 to 3 set the row background; any other level leaves the previous
			// background.
			switch (((ArchiveEvent)dataGridViewSystemEvents.Rows[e.RowIndex].DataBoundItem).AlertLevel)
			{
				case 1:
					dataGridViewSystemEvents.Rows[e.RowIndex].DefaultCellStyle.BackColor = APSColors.Information;
					break;
				case 2:
					dataGridViewSystemEvents.Rows[e.RowIndex].DefaultCellStyle.BackColor = APSColors.Warning;
					break;
				case 3:
					dataGridViewSystemEvents.Rows[e.RowIndex].DefaultCellStyle.BackColor = APSColors.Alert;
					break;
			}

			// Bit 0 of the person flags takes precedence over the visitor folder colour. The
			// folder match applies only when _visFolderId is positive, and all other rows get
			// black text.
			if ((((ArchiveEvent)dataGridViewSystemEvents.Rows[e.RowIndex].DataBoundItem).PersonFlags & 1) == 1)
			{
				dataGridViewSystemEvents.Rows[e.RowIndex].DefaultCellStyle.ForeColor = _deletedForegroundColor;
			}
			else if (((ArchiveEvent)dataGridViewSystemEvents.Rows[e.RowIndex].DataBoundItem).FolderId == _visFolderId && _visFolderId > 0)
			{
				dataGridViewSystemEvents.Rows[e.RowIndex].DefaultCellStyle.ForeColor = _visitorsForegroundColor;
			}
			else
			{
				dataGridViewSystemEvents.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
			}
		}

		// ------------------------------------------------------------------

		private void dataGridViewSystemEvents_SelectionChanged(object sender, EventArgs e)
		{
			// Each image control is removed only after its save handler is detached. Removing
			// index 0 repeatedly empties the panel, and every child is cast to EventImageControl.
			while (panelImages.Controls.Count > 0)
			{
				((EventImageControl)panelImages.Controls[0]).SaveImageRequested -= new EventImageControl.SaveImageRequest(control_SaveImageRequested);
				panelImages.Controls.RemoveAt(0);
			}

			dataGridViewConfirmations.DataSource = null;

			List<DataGridViewRow> selectedRows = new List<DataGridViewRow>();
			foreach (DataGridViewCell cell in dataGridViewSystemEvents.SelectedCells)
			{
				if (!selectedRows.Contains(cell.OwningRow))
					selectedRows.Add(cell.OwningRow);
			}

			// Images and confirmations are loaded only for a single selected row; other selections
			// leave both areas empty.
			if (selectedRows.Count == 1)
			{
				ArchiveEvent ev = selectedRows[0].DataBoundItem as ArchiveEvent;
				if (ev.ImagesCount > 0)
				{
					List<CameraEventArgs> images = null;
					try
					{
						Cursor.Current = Cursors.WaitCursor;
						// A failure loading images is reported, after which images stays null and
						// no image controls are added.
						images = _database.GetImages(ev);
						Cursor.Current = Cursors.Default;
					}
					catch (Exception ex)
					{
						ExtendedMessageBox.Exception(ex, this.Owner);
					}
					if (images != null)
					{
						foreach (CameraEventArgs arg in images)
						{
							EventImageControl control = new EventImageControl(arg);
							control.Dock = DockStyle.Left;
							panelImages.Controls.Add(control);
							control.SaveImageRequested += new EventImageControl.SaveImageRequest(control_SaveImageRequested);
						}
					}
				}
				if (ev.ConfirmationsCount > 0)
				{
					List<ArchiveEventConfirmation> confirmations = _database.GetArchiveEventConfirmations(ev.Id);
					foreach (ArchiveEventConfirmation confirmation in confirmations)
					{
						if (confirmation.Id_Person > 0)
						{
							// _users holds KeyValuePair entries, so a missing id gives a default
							// pair with a null Value and the confirmation shows "?".
							var user = _users.FirstOrDefault(x => x.Key.Id == confirmation.Id_Person);
							if (user.Value == null)
								confirmation.UserText = "?";
							else
								confirmation.UserText = user.Value;
						}
					}
					dataGridViewConfirmations.DataSource = confirmations;
				}
			}
			// Recomputed on every selection change, whether or not details were loaded.
			_buttonCollectCards.Enabled = SelectionContainsID();
		}

		// ------------------------------------------------------------------

		private void control_SaveImageRequested(object sender, CameraEventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.DefaultExt = ".jpg";
			dlg.Filter = DiaText.JPEGFileFilter + "|*.jpg";
			// The first save starts in the user's documents folder; later saves start in the
			// folder last saved to.
			if (_lastImageDir == string.Empty)
				dlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			else
				dlg.InitialDirectory = _lastImageDir;
			// The default name is the image time in invariant yyyyMMddTHHmmss form plus the camera
			// name, e.g. "yyyyMMddTHHmmss-Gate.jpg" for a camera named Gate.
			string postfix = string.Format("{0}-{1}.jpg",
				e.DateTime.ToString("yyyyMMddTHHmmss", System.Globalization.CultureInfo.InvariantCulture),
				e.CameraName);
			dlg.FileName = dlg.InitialDirectory + Path.DirectorySeparatorChar + postfix;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				_lastImageDir = Path.GetDirectoryName(dlg.FileName);
				e.Bitmap.Save(dlg.FileName);
			}
		}

		// ------------------------------------------------------------------

		private void button1_MouseEnter(object sender, EventArgs e)
		{
			buttonCloseImagesPanel.Image = Properties.Resources.Close_40x16_color;
		}

		// ------------------------------------------------------------------

		private void button1_MouseLeave(object sender, EventArgs e)
		{
			buttonCloseImagesPanel.Image = Properties.Resources.Close_40x16_bw;
		}

		// ------------------------------------------------------------------

		private void panelImagesContainer_VisibleChanged(object sender, EventArgs e)
		{
			// The show/hide button's text, Tag (its hint text) and icon follow the images panel's
			// visibility, whatever caused the change.
			if (_buttonShowHideImages != null)
			{
				if (panelImagesContainer.Visible)
				{
					_buttonShowHideImages.Text = rsHide;
					_buttonShowHideImages.Tag = rsButtonHintHideImages;
					_buttonShowHideImages.Image = Properties.Resources.EV_Hide_Images_36;
				}
				else
				{
					_buttonShowHideImages.Text = rsShow;
					_buttonShowHideImages.Tag = rsButtonHintShowImages;
					_buttonShowHideImages.Image = Properties.Resources.EV_Show_Images_36;
				}
			}
		}

		// ------------------------------------------------------------------

		private void buttonCloseImagesPanel_Click(object sender, EventArgs e)
		{
			// The splitter is hidden together with the panel it resizes.
			panelImagesContainer.Visible = false;
			splitterHorizontal.Visible = false;
		}

		// ------------------------------------------------------------------

		private bool FillConditionStrings(EventsViewConditionControl control)
		{
			// Returns false when a positive stored reference no longer resolves. Ids that cannot
			// be resolved are reset to -1 and shown as "all", so the caller can tell the user that
			// a saved condition was reduced.
			bool result = true;
			EventsViewCondition condition = control.Condition;
			#region System
			if (_assignedControllers.ContainsKey(condition.IdSystem))
			{
				condition.SystemString = _assignedControllers[condition.IdSystem].ComboBoxString;
			}
			else
			{
				condition.SystemString = rsAll;
				// An unknown system counts as a failure only when its id was positive; 0 or
				// negative ids are reset without failing.
				if (condition.IdSystem > 0)
					result = false;
				condition.IdSystem = -1;
			}
			#endregion
			#region module
			bool dataFound = false;
			// Uses IdSystem after any reset above. Module ids -4, -3 and -2 name groups of modules
			// and are kept; other unknown ids become -1.
			if (_assignedModules.ContainsKey(condition.IdSystem * 256 + condition.IdModule))
			{
				condition.ModuleString = _assignedModules[condition.IdSystem * 256 + condition.IdModule].ComboBoxString;
				dataFound = true;
			}
			if (!dataFound)
			{
				int idModule = condition.IdModule;
				if (condition.IdModule == -4)
				{
					condition.ModuleString = rsPowerSuppliers;
				}
				else if (condition.IdModule == -3)
				{
					condition.ModuleString = rsNetworkModules;
				}
				else if (condition.IdModule == -2)
				{
					condition.ModuleString = rsSystemControllers;
				}
				else
				{
					condition.IdModule = -1;
					condition.ModuleString = rsAll;
				}
				// The original module id is used here, e.g. system 2 with a missing module 7
				// fails, while a group id such as -2 does not.
				if (condition.IdSystem >= 0 && idModule >= 0)
				{
					result = false;
				}
			}
			#endregion
			#region event
			dataFound = false;
			if (condition.IdEvent > -1)
			{
				// A specific module looks the event up by its combined key. Group modules search
				// their default event lists, and module -1 or 0 searches an empty collection, so
				// its event always falls back to "all".
				if (condition.IdModule > 0)
				{
					if (_assignedEvents.ContainsKey(condition.IdSystem * 256 + condition.IdModule + condition.IdEvent * 65536))
					{
						condition.EventString = _assignedEvents[condition.IdSystem * 256 + condition.IdModule + condition.IdEvent * 65536].ComboBoxString;
						dataFound = true;
					}
				}
				else
				{
					IDSystemEventCollection events = new IDSystemEventCollection();
					if (condition.IdModule == -4)
						events = DefaultEventDescriptions.PowerSupplyEvents();
					else if (condition.IdModule == -3)
						events = DefaultEventDescriptions.NetworkModuleEvents();
					else if (condition.IdModule == -2)
						events = DefaultEventDescriptions.ControllerEvents();
					foreach (IDSystemEvent sevt in events)
					{
						if (sevt.EventID == condition.IdEvent)
						{
							condition.EventString = sevt.ComboBoxString;
							dataFound = true;
							break;
						}
					}
				}
			}
			if (!dataFound)
			{
				condition.IdEvent = -1;
				condition.EventString = rsAll;
			}
			#endregion
			#region flag
			dataFound = false;
			// Flags are decoded from the description tables only for a Flags == 1 controller with
			// a known module and event 73 or 235; an unknown flag there becomes -1 and "all".
			if (_assignedControllers.ContainsKey(condition.IdSystem) && _assignedControllers[condition.IdSystem].Flags == 1 && _assignedModules.ContainsKey(condition.IdModule + condition.IdSystem * 256))
			{
				switch (condition.IdEvent)
				{
					case 73:
						foreach (IDSEventDescription desc in IDSEventDescription.Descriptions)
						{
							if (desc.EventCode == condition.Flag)
							{
								dataFound = true;
								condition.FlagString = desc.ComboBoxString;
								break;
							}
						}
						if (!dataFound)
						{
							condition.Flag = -1;
							condition.FlagString = rsAll;
							dataFound = true;
						}
						break;
					case 235:
						foreach (AperioEventDescription desc in AperioEventDescription.Descriptions)
						{
							if (desc.EventCode == condition.Flag)
							{
								dataFound = true;
								condition.FlagString = desc.ComboBoxString;
								break;
							}
						}
						if (!dataFound)
						{
							condition.Flag = -1;
							condition.FlagString = rsAll;
							dataFound = true;
						}
						break;
				}
			}
			if (!dataFound)
			{
				// Otherwise a negative flag shows as "all" and any other flag as its decimal
				// value.
				if (condition.Flag < 0) condition.FlagString = rsAll;
				else condition.FlagString = condition.Flag.ToString();
			}
			#endregion
			#region user
			dataFound = false;
			// A missing user makes the result false but leaves IdUser and UserString as they were.
			if (condition.IdUser > 0)
			{
				foreach (KeyValuePair<IDPerson, string> user in _users)
				{
					if (user.Key.Id == condition.IdUser)
					{
						dataFound = true;
						condition.UserString = user.Value;
						break;
					}
				}
				if (!dataFound)
				{
					result = false;
				}
			}
			#endregion
			#region id
			dataFound = false;
			if (condition.Id != string.Empty)
			{
				foreach (KeyValuePair<IDCard, string> card in _cards)
				{
					// A known card shows its name. Otherwise a valid hexadecimal id is shown
					// padded to 16 digits, e.g. "1a2b" gives "0000000000001A2B", and an
					// unparseable id gives empty text while Id itself is kept.
					if (string.Compare(card.Key.Code.ToString(), condition.Id) == 0)
					{
						dataFound = true;
						condition.IdString = card.Value;
						break;
					}
				}
				ulong code;
				if (!dataFound && ulong.TryParse(condition.Id, System.Globalization.NumberStyles.HexNumber, null, out code))
				{
					dataFound = true;
					condition.IdString = code.ToString("X16");
				}
				if (!dataFound)
					condition.IdString = string.Empty;
			}
			#endregion
			#region folder
			dataFound = false;
			// A positive unknown folder fails; any folder not found, including ids of 0 or below,
			// is reset to -1.
			if (condition.IdFolder > 0)
			{
				if (_assignedFolders.ContainsKey(condition.IdFolder))
				{
					condition.FolderString = _assignedFolders[condition.IdFolder].Name;
					dataFound = true;
				}
				if (!dataFound)
				{
					result = false;
				}
			}
			if (!dataFound)
			{
				condition.IdFolder = -1;
			}
			#endregion
			// Cleared and re-assigned only after all display strings are filled.
			condition.Changed = false;
			control.Condition = condition;
			return result;
		}
		// ------------------------------------------------------------------
		#endregion
	}
}
