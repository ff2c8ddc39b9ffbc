/*
 * Builds the events view's toolbar buttons, moves a filter condition between the condition-builder
 * widgets and an EventsViewCondition object, and implements the IControl members for database,
 * card reader, settings and shutdown. panelConditionsContainer.Tag holds the condition currently
 * loaded in the builder. SetCondition first writes the widgets back into that condition through
 * GetCondition and asks before dropping its changes, then fills the widgets from the new
 * condition. The three microreader setters close an open client when their value changes and
 * reconnect through textBoxID_Enter. ReadVisualSetting and WriteVisualSetting exchange largely
 * matching keys through ConfigurationXml.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using SelriVex.Dialogs;
using VallaFen.Core;
using VallaFen.Database;

using VallaFen.Utils;

using RALLARIO.Winform.Configuration;
using RALLARIO.Winform.Translations;
using ITranslatable = RALLARIO.Winform.Translations.ITranslatable;
using DiaText = RALLARIO.Winform.Translations.DiaText;

namespace SelriVex.Controls
{
	/// <summary>
	/// Summary description for EventsViewControl.
	/// </summary>
	public partial class EventsViewControl : System.Windows.Forms.UserControl
		, ITranslatable, IControl
	{
		/// <summary>
		/// The five buttons are created only on the first get and cached in _buttons. Each button's
		/// Tag carries its hint text.
		/// </summary>
		public System.Collections.Generic.List<System.Windows.Forms.Button> Buttons
		{
			get
			{
				if(_buttons == null)
				{
					_buttons = new List<Button>();

					// --- Navigation.Events ---
					// Next Page
					_buttonNextPage = new Button();
					_buttonNextPage.Text = string.Empty;
					_buttonNextPage.Name = "buttonNextPage";
					_buttonNextPage.Tag = string.Empty;
					_buttonNextPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					_buttonNextPage.UseVisualStyleBackColor = true;
					_buttonNextPage.Image = Properties.Resources.GT_Play_36;
					_buttonNextPage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
					_buttonNextPage.Click += new EventHandler(buttonNextPage_Click);
					_buttons.Add(_buttonNextPage);

					// Previous Page
					_buttonPreviousPage = new Button();
					_buttonPreviousPage.Text = string.Empty;
					_buttonPreviousPage.Name = "buttonPreviousPage";
					_buttonPreviousPage.Tag = string.Empty;
					_buttonPreviousPage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					_buttonPreviousPage.UseVisualStyleBackColor = true;
					_buttonPreviousPage.Image = Properties.Resources.EV_Prev_36;
					_buttonPreviousPage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
					_buttonPreviousPage.Click += new EventHandler(buttonPreviousPage_Click);
					_buttons.Add(_buttonPreviousPage);

					// --- Actions.Events ---
					// Collect Cards
					_buttonCollectCards = new Button();
					_buttonCollectCards.Text = rsButtonCollectCards;
					_buttonCollectCards.Name = "_buttonCollectCards";
					_buttonCollectCards.Tag = rsButtonHintCollectCards;
					_buttonCollectCards.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					_buttonCollectCards.UseVisualStyleBackColor = true;
					_buttonCollectCards.Image = Properties.Resources.Enrolment_36;
					_buttonCollectCards.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
					_buttonCollectCards.Click += new EventHandler(buttonCollectCards_Click);
					_buttons.Add(_buttonCollectCards);

					// The enabled state is taken once, when the list is built, from
					// SelectionContainsID.
					_buttonCollectCards.Enabled = SelectionContainsID();

					// Show/Hide Images
					_buttonShowHideImages = new Button();
					_buttonShowHideImages.Name = "buttonShowHideImages";
					_buttonShowHideImages.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					_buttonShowHideImages.UseVisualStyleBackColor = true;
					_buttonShowHideImages.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
					_buttonShowHideImages.Click += new EventHandler(buttonShowHideImages_Click);
					_buttons.Add(_buttonShowHideImages);

					// Caption, hint and image follow the images panel's current visibility so the
					// button starts in the matching state; buttonShowHideImages_Click repeats this
					// branch after toggling.
					if(panelImagesContainer.Visible)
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

					// --- Conditions.Events ---
					// Add new Condition
					_buttonAddNewCondition = new Button();
					_buttonAddNewCondition.Text = rsButtonAddNewCondition;
					_buttonAddNewCondition.Name = "buttonAddNewCondition";
					_buttonAddNewCondition.Tag = rsButtonHintAddNewCondition;
					_buttonAddNewCondition.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
					_buttonAddNewCondition.UseVisualStyleBackColor = true;
					_buttonAddNewCondition.Image = Properties.Resources.EV_AddCondition_36;
					_buttonAddNewCondition.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
					_buttonAddNewCondition.Click += new EventHandler(buttonAddNewCondition_Click);
					_buttons.Add(_buttonAddNewCondition);
				}

				// These two calls run on every get, not only on the first, so each caller receives
				// buttons with refreshed previous/next captions and enabled state.
				LoadPrevNextButtonCaptions();
				EnablePreviousNextButtons(null);

				return _buttons;
			}
		}

		/// <summary>
		/// Copies the builder widgets into the given condition. Text boxes and the link label keep
		/// their resolved object in Tag; when that object is absent, the ids become -1 and the
		/// strings become empty. The four combo boxes only write their fields when the selected
		/// item has the expected type; otherwise the condition keeps its earlier values.
		/// </summary>
		private void GetCondition(EventsViewCondition condition)
		{
			if(radioButtonInclude.Checked) condition.ConditionType = EventsViewCondition.ConditionTypes.Include;
			else condition.ConditionType = EventsViewCondition.ConditionTypes.Exclude;

			// A user counts only when Tag holds a resolved KeyValuePair<IDPerson, string>. Typed
			// text without such a Tag gives IdUser -1, which SetCondition treats as no user
			// because it only searches for ids above zero.
			if(textBoxUser.Tag is KeyValuePair<IDPerson, string>)
			{
				condition.IdUser = ((KeyValuePair<IDPerson, string>)textBoxUser.Tag).Key.Id;
				condition.UserString = ((KeyValuePair<IDPerson, string>)textBoxUser.Tag).Value;
			}
			else
			{
				condition.IdUser = -1;
				condition.UserString = string.Empty;
			}

			UInt64 nId;
			// There are three ID cases. A resolved card stores its Code text and the displayed
			// text. Hex input is normalised to 16 uppercase digits, e.g. "1a2b" becomes
			// "0000000000001A2B" in both fields. Anything else is stored verbatim. HexNumber
			// accepts surrounding whitespace but no "0x" prefix.
			if(textBoxID.Tag is IDCard)
			{
				condition.Id = ((IDCard)textBoxID.Tag).Code.ToString();
				condition.IdString = textBoxID.Text;
			}
			else if(UInt64.TryParse(textBoxID.Text, System.Globalization.NumberStyles.HexNumber, null, out nId))
			{
				condition.Id = ((UInt64)nId).ToString("X16");
				condition.IdString = condition.Id;
			}
			else
			{
				condition.Id = textBoxID.Text;
				condition.IdString = textBoxID.Text;
			}

			if(linkLabelFolder.Tag is IDFolder)
			{
				condition.IdFolder = ((IDFolder)linkLabelFolder.Tag).Id;
				condition.FolderString = ((IDFolder)linkLabelFolder.Tag).Name;
			}
			else
			{
				condition.IdFolder = -1;
				condition.FolderString = string.Empty;
			}

			// If the selection is not an IDController, IdSystem and SystemString keep their
			// previous values. The same holds for module and event below.
			if(comboBoxSystem.SelectedItem is IDController)
			{
				condition.IdSystem = ((IDController)comboBoxSystem.SelectedItem).HWAddress;
				condition.SystemString = comboBoxSystem.Text;
			}
			if(comboBoxModule.SelectedItem is IDModuleDefinition)
			{
				condition.IdModule = ((IDModuleDefinition)comboBoxModule.SelectedItem).HWAddress;
				condition.ModuleString = comboBoxModule.Text;
			}
			if(comboBoxEvent.SelectedItem is IDSystemEvent)
			{
				condition.IdEvent = ((IDSystemEvent)comboBoxEvent.SelectedItem).EventID;
				condition.EventString = comboBoxEvent.Text;
			}

			// The flag list mixes three description kinds. The two event-code kinds are cast to
			// Int32, so all three share the single Flag field. If the item matches none of them,
			// Flag is left unchanged.
			if(comboBoxFlag.SelectedItem is FlagDescription)
			{
				condition.Flag = ((FlagDescription)comboBoxFlag.SelectedItem).Flag;
				condition.FlagString = comboBoxFlag.Text;
			}
			else if(comboBoxFlag.SelectedItem is IDSEventDescription)
			{
				condition.Flag = (Int32)((IDSEventDescription)comboBoxFlag.SelectedItem).EventCode;
				condition.FlagString = comboBoxFlag.Text;
			}
			else if(comboBoxFlag.SelectedItem is AperioEventDescription)
			{
				condition.Flag = (Int32)((AperioEventDescription)comboBoxFlag.SelectedItem).EventCode;
				condition.FlagString = comboBoxFlag.Text;
			}
	}

	/// <summary>
	/// Loads a condition into the builder and marks its list control as selected. It returns false
	/// only when the user refuses to drop unsaved edits. A null argument deselects every control,
	/// clears the Tag and returns true without touching the widgets.
	/// </summary>
	private bool SetCondition(EventsViewCondition condition)
	{
		if(panelConditionsContainer.Tag is EventsViewCondition)
		{
			// First we need to collect all data from the current condition builder
			GetCondition((EventsViewCondition)panelConditionsContainer.Tag);

			// Then we need to check if changes will be lost and user has to 
			// decide to continue or to cancel the new condition
			if(((EventsViewCondition)panelConditionsContainer.Tag) != condition && ((EventsViewCondition)panelConditionsContainer.Tag).Changed == true)
			{
				// The prompt appears only when switching to a different condition whose Changed
				// flag is true. Button2 (No) is the default, so pressing Enter keeps the current
				// edits.
				if(MessageBox.Show(rsCurrentConditionChanged, DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				{
					return false;
				}
			}
		}

		// The foreach casts every child, so the panel must contain only EventsViewConditionControl
		// items; any other control type throws InvalidCastException.
		foreach(EventsViewConditionControl conditionControl in panelConditionsContainer.Controls)
		{
			if(conditionControl != null)
			{
				if(conditionControl.Condition == condition)
				{
					conditionControl.Selected = true;
				}
				else
				{
					conditionControl.Selected = false;
				}
			}
		}

		// Setup new condition collected from conditions control
		if(condition == null)
		{
			panelConditionsContainer.Tag = null;
			return true;
		}

		if(panelFilterContainer.Visible == false) panelFilterContainer.Visible = true;

		panelConditionsContainer.Tag = condition;

		// An empty Name shows rsUnnamed in the header instead.
		if(condition.Name != string.Empty) labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, condition.Name);
		else labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, rsUnnamed);

		if(condition != null)
		{
			// Setup combo boxes

			bool found = false;

			// The system is searched only when IdSystem is above zero. With no id or no match,
			// item 0 is selected. Module and event are searched without this guard, so an id of
			// zero can still match a list item.
			if(condition.IdSystem > 0)
			{
				foreach(IDController id in comboBoxSystem.Items)
				{
					if(id != null && id.HWAddress == condition.IdSystem)
					{
						comboBoxSystem.SelectedItem = id;
						found = true;
						break;
					}
				}
			}

			// Setting SelectedIndex to 0 requires at least one item; on an empty combo box it
			// throws ArgumentOutOfRangeException. The same applies to the other three combos.
			if(!found) comboBoxSystem.SelectedIndex = 0;

			found = false;
			foreach(IDModuleDefinition id in comboBoxModule.Items)
			{
				if(id != null && id.HWAddress == condition.IdModule)
				{
					comboBoxModule.SelectedItem = id;
					found = true;
					break;
				}
			}

			if(!found) comboBoxModule.SelectedIndex = 0;

			found = false;
			foreach(IDSystemEvent id in comboBoxEvent.Items)
			{
				if(id != null && id.EventID == condition.IdEvent)
				{
					comboBoxEvent.SelectedItem = id;
					found = true;
					break;
				}
			}

			if(!found) comboBoxEvent.SelectedIndex = 0;

			found = false;
			// Each item is compared through its own kind's flag or event code against the single
			// Flag value. The first match wins.
			foreach(Object obj in comboBoxFlag.Items)
			{
				if(obj is FlagDescription)
				{
					if(((FlagDescription)obj).Flag != condition.Flag) continue;
					comboBoxFlag.SelectedItem = obj;
					found = true;
					break;
				}
				else if(obj is IDSEventDescription)
				{
					if(((IDSEventDescription)obj).EventCode != condition.Flag) continue;
					comboBoxFlag.SelectedItem = obj;
					found = true;
					break;
				}
				else if(obj is AperioEventDescription)
				{
					if(((AperioEventDescription)obj).EventCode != condition.Flag) continue;
					comboBoxFlag.SelectedItem = obj;
					found = true;
					break;
				}
			}
			if(!found) comboBoxFlag.SelectedIndex = 0;

			// Setup data
			found = false;
			// The user is restored from _users by id. The Window back colour clears any highlight
			// left from earlier input.
			if(condition.IdUser > 0)
			{
				foreach(KeyValuePair<IDPerson, string> user in _users)
				{
					if(user.Key.Id == condition.IdUser)
					{
						found = true;

						textBoxUser.Tag = user;
						textBoxUser.Text = user.Value;
						textBoxUser.BackColor = System.Drawing.SystemColors.Window;
						found = true;
						break;
					}
				}
			}

			if(!found)
			{
				textBoxUser.Text = string.Empty;
				textBoxUser.Tag = null;
			}

			found = false;
			// A known card shows its display text and sets Tag. Otherwise the id is re-parsed as
			// hex, e.g. "ABC" shows "0000000000000ABC". Text that does not parse, such as "G12",
			// is shown as is on a light pink background.
			if(condition.Id != string.Empty)
			{
				foreach(KeyValuePair<IDCard, string> card in _cards)
				{
					if(string.Compare(card.Key.Code.ToString(), condition.Id) == 0)
					{
						found = true;

						textBoxID.Text = card.Value;
						textBoxID.Tag = card.Key;
						break;
					}
				}

				if(found) textBoxID.BackColor = System.Drawing.SystemColors.Window;
				else
				{
					textBoxID.Tag = null;

					UInt64 nId;
					if(UInt64.TryParse(condition.Id, System.Globalization.NumberStyles.HexNumber, null, out nId))
					{
						textBoxID.BackColor = System.Drawing.SystemColors.Window;
						textBoxID.Text = nId.ToString("X16");
					}
					else
					{
						textBoxID.BackColor = System.Drawing.Color.LightPink;
						textBoxID.Text = condition.Id;
					}
				}
			}
			else
			{
				textBoxID.Tag = null;
				textBoxID.Text = string.Empty;
			}

			found = false;
			// The folder is looked up by key in _assignedFolders. Without a match, the label shows
			// rsNone and its Tag is cleared, which GetCondition reads back as IdFolder -1.
			if(condition.IdFolder > 0)
			{
				foreach(KeyValuePair<int, IDFolder> folders in _assignedFolders)
				{
					if(folders.Key == condition.IdFolder)
					{
						linkLabelFolder.Tag = folders.Value;
						linkLabelFolder.Text = folders.Value.Name;
						found = true;
						break;
					}
				}
			}
			
			if(!found)
			{
				linkLabelFolder.Tag = null;
				linkLabelFolder.Text = rsNone;
			}


			if(condition.ConditionType == EventsViewCondition.ConditionTypes.Include) radioButtonInclude.Checked = true;
			else radioButtonExclude.Checked = true;
		}

		SetConditionItemToolTips();
		return true;
	}

	/// <summary>
	/// Forwards to the cards menu item's click handler, so both entry points behave the same.
	/// </summary>
	private void buttonCollectCards_Click(object sender, EventArgs e)
	{
		nsertCardsToolStripMenuItem_Click(this, EventArgs.Empty);
	}

	/// <summary>
	/// The new condition starts with Changed false. The result of SetCondition is ignored, so if
	/// the user declines the prompt, the current condition simply stays loaded.
	/// </summary>
	private void buttonAddNewCondition_Click(object sender, EventArgs e)
	{
		EventsViewCondition condition = new EventsViewCondition();
		condition.Changed = false;
		SetCondition(condition);
	}

	/// <summary>
	/// The splitter is shown and hidden together with the images panel. RefreshButtonHint is raised
	/// afterwards so the host can reread the button's new Tag hint.
	/// </summary>
	private void buttonShowHideImages_Click(object sender, EventArgs e)
	{
		panelImagesContainer.Visible = !panelImagesContainer.Visible;
		splitterHorizontal.Visible = panelImagesContainer.Visible;

		if(panelImagesContainer.Visible)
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

		if (RefreshButtonHint != null)
		{
			RefreshButtonHint(_buttonShowHideImages, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Does nothing while no page thread exists.
	/// </summary>
	private void buttonPreviousPage_Click(object sender, EventArgs e)
	{
		if(_thread != null)
		{
			_thread.PreviousPage();
		}
	}

	/// <summary>
	/// The next button is disabled before the page request is made. The previous-page handler
	/// leaves its own button enabled.
	/// </summary>
	private void buttonNextPage_Click(object sender, EventArgs e)
	{
		if(_thread != null)
		{
			_buttonNextPage.Enabled = false;
			_thread.NextPage();
		}
	}

		
		#region IControl Member

		public string ButtonHint => rsEventsButtonHint;

		public string Caption => rsEventsControlCaption;

		/// <summary>
		/// Only a non-null database enables the builder, reloads the filter lists and refreshes the
		/// display strings of every condition control. Assigning null stores it and leaves the
		/// widgets as they are.
		/// </summary>
		public IDDatabase Database
		{
			set
			{
				_database = value;

				if(_database != null)
				{
					tableLayoutPanelConditionBuilder.Enabled = true;
					RefreshFilterData();

					// Update conditions with the new database translations
					foreach(EventsViewConditionControl conditionControl in panelConditionsContainer.Controls)
					{
						if(conditionControl != null)
						{
							FillConditionStrings(conditionControl);
						}
					}
				}
			}
		}

		/// <summary>
		/// A reconnect happens only when a client is open and the address actually differs.
		/// Handlers are detached before Close so the closing client raises nothing into this
		/// control. The ID box's Enter handler is reused to open the new client. Without an open
		/// client, the value is only stored.
		/// </summary>
		public System.Net.IPAddress MicroreaderIPAddress
		{
			set
			{
				bool reconnect = false;

				if(_microreaderClient != null && _microreaderIPAddress != value)
				{
					reconnect = true;
					_microreaderClient.OnCard -= _microreaderClient_OnCard;
					_microreaderClient.Disconnected -= _microreaderClient_Disconnected;
					_microreaderClient.Close();
					_microreaderClient = null;
				}

				_microreaderIPAddress = value;

				if(reconnect)
				{
					textBoxID_Enter(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Same close-and-reconnect rule as the address setter, keyed on a port change.
		/// </summary>
		public int MicroreaderIPPort
		{
			set
			{
				bool reconnect = false;

				if(_microreaderClient != null && _microreaderIPPort != value)
				{
					reconnect = true;
					_microreaderClient.OnCard -= _microreaderClient_OnCard;
					_microreaderClient.Disconnected -= _microreaderClient_Disconnected;
					_microreaderClient.Close();
					_microreaderClient = null;
				}

				_microreaderIPPort = value;

				if(reconnect)
				{
					textBoxID_Enter(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Same close-and-reconnect rule, keyed on a change of the connect flag.
		/// </summary>
		public bool ConnectMicroreader
		{
			set
			{
				bool reconnect = false;

				if(_microreaderClient != null && _connectMicroreader != value)
				{
					reconnect = true;
					_microreaderClient.OnCard -= _microreaderClient_OnCard;
					_microreaderClient.Disconnected -= _microreaderClient_Disconnected;
					_microreaderClient.Close();
					_microreaderClient = null;
				}

				_connectMicroreader = value;

				if(reconnect)
				{
					textBoxID_Enter(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Does nothing without a database. Filter lists are refreshed before the events.
		/// </summary>
		public void RefreshData()
		{
			if(_database != null)
			{
				// Setup filter data
				RefreshFilterData();
				RefreshEvents();
			}
		}

		/// <summary>
		/// The builder header follows a rename only when the renamed control's condition is the one
		/// currently loaded.
		/// </summary>
		private void control_NameChanged(object sender, EventArgs e)
		{
			if(sender is EventsViewConditionControl)
			{
				if(panelConditionsContainer.Tag == ((EventsViewConditionControl)sender).Condition)
				{
					labelEventsFilterCaption.Text = string.Format(rsConditionBuilderHeaderText, ((EventsViewCondition)panelConditionsContainer.Tag).Name);
				}
			}
		}

		/// <summary>
		/// After confirmation, the control is removed from the panel. If its condition is the one
		/// loaded, GetCondition and Changed = false ensure SetCondition(null) cannot prompt: the
		/// prompt needs Changed to be true. The builder is then hidden.
		/// </summary>
		private void control_DeleteConditionRequested(object sender, EventArgs e)
		{
			if(sender is EventsViewConditionControl)
			{
				EventsViewConditionControl condition = (EventsViewConditionControl)sender;

				if(MessageBox.Show(string.Format(rsReallyDeleteCondition, condition.Condition.Name), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					// Do delete condition and select current condition or hide condition builder window
					for(int i = 0; i < panelConditionsContainer.Controls.Count; i++)
					{
						if(panelConditionsContainer.Controls[i] == sender)
						{
							panelConditionsContainer.Controls.RemoveAt(i);
							break;
						}
					}

					if(panelConditionsContainer.Tag == ((EventsViewConditionControl)sender).Condition)
					{
						// This is the current selected condition, we need to reset the conditions builder view to discard changed not saved inside
						GetCondition(condition.Condition);
						condition.Condition.Changed = false;

						if(SetCondition(null))
						{
							HideFilter();
						}
					}
				}
			}
		}

		/// <summary>
		/// Selecting the already loaded condition does nothing. After a successful switch, the star
		/// shows whether ConditionChanged reports edits.
		/// </summary>
		private void control_EditConditionRequested(object sender, EventArgs e)
		{
			EventsViewCondition condition = ((EventsViewConditionControl)sender).Condition;
			if(panelConditionsContainer.Tag != condition)
			{
				if(SetCondition(condition))
				{
					this.pictureBoxStar.Visible = ConditionChanged();
				}
			}
		}

		/// <summary>
		/// The first call hides the builder and sets _shown. Later calls apply
		/// ConditionBuilderVisible: true shows it, false or an unparseable value hides it, and a
		/// missing key leaves it alone. Any exception is shown in a message box, and the remaining
		/// settings are skipped.
		/// </summary>
		public void ReadVisualSetting()
		{
			try
			{
				System.Collections.Specialized.NameValueCollection cfg = ConfigurationXml.GetSection(this, this.Name);

				if(_shown)
				{
					bool visible = false;
					if(cfg["ConditionBuilderVisible"] != null)
					{
						if(Boolean.TryParse(cfg["ConditionBuilderVisible"], out visible))
						{
							if(visible) ShowFilter();
							else HideFilter();
						}
						else
						{
							HideFilter();
						}
					}
				}
				else
				{
					_shown = true;
					HideFilter();
				}

				// fontsize stays 0 when the key is missing or unparseable, which leads to the
				// default below. A stored "30" is first applied and then replaced by the default
				// because it exceeds 24.
				float fontsize = 0.0f;

				if(cfg["EventsTableFontSize"] != null && (float.TryParse(cfg["EventsTableFontSize"], out fontsize)))
				{
					dataGridViewSystemEvents.Font = new System.Drawing.Font(dataGridViewSystemEvents.Font.FontFamily, fontsize, System.Drawing.FontStyle.Regular);
					dataGridViewSystemEvents.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
				}

				if(fontsize == 0.0f || fontsize > 24f)
				{
					FontSizeDefault();
				}
	
				_newEventsFirst = (Boolean)ConfigurationXml.GetValue(cfg, "NewEventsFirst", _newEventsFirst);
				_pageSize = (int)ConfigurationXml.GetValue(cfg, "PageSize", _pageSize);

				ConfigurationXml.LoadConfiguration(this, this.Name, dataGridViewSystemEvents);

				// The first two grid columns are forced back to 16 pixels after the saved grid
				// layout is loaded.
				if(dataGridViewSystemEvents.Columns[0].Width != 16) dataGridViewSystemEvents.Columns[0].Width = 16;
				if(dataGridViewSystemEvents.Columns[1].Width != 16) dataGridViewSystemEvents.Columns[1].Width = 16;


				panelImagesContainer.Height = (int)ConfigurationXml.GetValue(cfg, panelImagesContainer.Name + "_Height", panelImagesContainer.Height);
				panelImages.Width = (int)ConfigurationXml.GetValue(cfg, panelImages.Name + "_Width", panelImages.Width);
				panelImagesContainer.Visible = (bool)ConfigurationXml.GetValue(cfg, panelImagesContainer.Name + "_Visible", panelImagesContainer.Visible);

				ConfigurationXml.LoadConfiguration(this, this.Name, splitContainerMainVertical);

				DateTime dt;
				// Missing dates default to one day ago and to now, formatted with the same
				// invariant pattern that WriteVisualSetting uses.
				if(DateTime.TryParse((string)ConfigurationXml.GetValue(cfg, dateTimePickerDateFrom.Name, DateTime.Now.AddDays(-1).ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)), out dt))
				{
					this.dateTimePickerDateFrom.Value = dt;
				}
				if(DateTime.TryParse((string)ConfigurationXml.GetValue(cfg, dateTimePickerDateTo.Name, DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)), out dt))
				{
					this.dateTimePickerDateTo.Value = dt;
				}

				// Assigned through the property rather than the field, so the property setter's
				// own handling runs.
				this.TimePeriodFilterSetting = (IDDatabase.TimePeriodFilterSettings)ConfigurationXml.GetValue(cfg, "TimePeriodFilterSetting", _timePeriodFilterSetting);

				_lastImageDir = (string)ConfigurationXml.GetValue(cfg, "LastImagesDir", _lastImageDir);
				_lastResultDir = (string)ConfigurationXml.GetValue(cfg, "LastResultDir", _lastResultDir);
				_lastResultExtension = (string)ConfigurationXml.GetValue(cfg, "LastResultExtension", _lastResultExtension);
				_lastOutputRange = (SelectOutputRangeDialog.Results)ConfigurationXml.GetValue(cfg, "LastOutputRange", _lastOutputRange);
				_lastSelectedPrinter = (string)ConfigurationXml.GetValue(cfg, "LastSelectedPrinter", _lastSelectedPrinter);
				_lastUserAutocompleteOptions = (SelectUserAutocompleteOptionsDialog.Options)ConfigurationXml.GetValue(cfg, "LastUserAutocompleteOptions", _lastUserAutocompleteOptions);
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Collects every persisted value into a fresh collection and stores it as this control's
		/// section. The picker dates use the invariant pattern so ReadVisualSetting can parse them
		/// under any culture.
		/// </summary>
		public void WriteVisualSetting()
		{
			System.Collections.Specialized.NameValueCollection cfg = new System.Collections.Specialized.NameValueCollection();

			ConfigurationXml.SetValue(cfg, "ConditionBuilderVisible", panelFilterContainer.Visible.ToString());
			ConfigurationXml.SetValue(cfg, "EventsTableFontSize", dataGridViewSystemEvents.Font.Size.ToString());
			ConfigurationXml.SetValue(cfg, "NewEventsFirst", _newEventsFirst);
			ConfigurationXml.SetValue(cfg, "PageSize", _pageSize);

			cfg.Add(this.dateTimePickerDateFrom.Name, this.dateTimePickerDateFrom.Value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
			cfg.Add(this.dateTimePickerDateTo.Name, this.dateTimePickerDateTo.Value.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
			ConfigurationXml.SetValue(cfg, "TimePeriodFilterSetting", _timePeriodFilterSetting);

			ConfigurationXml.SetValue(cfg, "LastImagesDir", _lastImageDir);
			ConfigurationXml.SetValue(cfg, "LastResultDir", _lastResultDir);
			ConfigurationXml.SetValue(cfg, "LastResultExtension", _lastResultExtension);
			ConfigurationXml.SetValue(cfg, "LastOutputRange", _lastOutputRange);
			ConfigurationXml.SetValue(cfg, "LastSelectedPrinter", _lastSelectedPrinter);
			ConfigurationXml.SetValue(cfg, "LastUserAutocompleteOptions", _lastUserAutocompleteOptions);

			cfg = ConfigurationXml.AppendConfiguration(cfg, dataGridViewSystemEvents);

			cfg.Add(panelImagesContainer.Name + "_Height", panelImagesContainer.Height.ToString());
			cfg.Add(panelImagesContainer.Name + "_Visible", panelImagesContainer.Visible.ToString());
			cfg.Add(panelImages.Name + "_Width", panelImages.Width.ToString());

			cfg = ConfigurationXml.AppendConfiguration(cfg, splitContainerMainVertical);

			ConfigurationXml.SetSection(this, this.Name, cfg);
		}
	
		/// <summary>
		/// Handlers are detached before the card client is closed. The page thread is shut down
		/// last.
		/// </summary>
		public void Close()
		{
			if(_microreaderClient != null)
			{
				_microreaderClient.OnCard -= _microreaderClient_OnCard;
				_microreaderClient.Disconnected -= _microreaderClient_Disconnected;
				_microreaderClient.Close();
				_microreaderClient = null;
			}

			if(_thread != null)
			{
				CloseThread();
			}
		}
		#endregion

		/// <summary>
		/// Relies on the last key-down arguments stored for the grid. Ctrl with the wheel zooms and
		/// marks the event handled so the grid does not also scroll; WinForms passes
		/// HandledMouseEventArgs for wheel events. Shift scrolls horizontally by twice the font
		/// size, e.g. 20 pixels at 10 points, and the offset stops at zero.
		/// </summary>
		private void dataGridViewSystemEvents_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(_lastDataGridViewEventsKeyDownEventArgs != null)
			{
				if(_lastDataGridViewEventsKeyDownEventArgs.Modifiers == Keys.Control)
				{
					((HandledMouseEventArgs)e).Handled = true;

					if(e.Delta > 0) FontSizeAdd();
					else FontSizeSubtract();
				}
				else if(_lastDataGridViewEventsKeyDownEventArgs.KeyCode == Keys.ShiftKey)
				{
					if(e.Delta < 0)
					{
						dataGridViewSystemEvents.HorizontalScrollingOffset += (int)(dataGridViewSystemEvents.Font.Size * 2f);
					}
					else
					{
						if(dataGridViewSystemEvents.HorizontalScrollingOffset > dataGridViewSystemEvents.Font.Size * 2f)
						{
							dataGridViewSystemEvents.HorizontalScrollingOffset -= (int)(dataGridViewSystemEvents.Font.Size * 2f);
						}
						else
						{
							dataGridViewSystemEvents.HorizontalScrollingOffset = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Grows the font by 10 percent, e.g. 10 to 11 points, capped at APSDefaults.MaxFontSize.
		/// The style resets to Regular, and rows are resized to fit the new height.
		/// </summary>
		private void FontSizeAdd()
		{
			float size = dataGridViewSystemEvents.Font.Size * 1.1f;
			if(size > APSDefaults.MaxFontSize) size = APSDefaults.MaxFontSize;
			dataGridViewSystemEvents.Font = new Font(dataGridViewSystemEvents.Font.FontFamily, size, FontStyle.Regular);

			dataGridViewSystemEvents.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders);
		}
	}
}
