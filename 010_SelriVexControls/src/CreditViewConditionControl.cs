/*
 * Shows one CRKreditViewCondition as a header row (enable checkbox, name link, delete and details
 * buttons) above a collapsible panel holding the condition's ToString text. Assigning Condition
 * pushes the name, text, measured text size and Enabled flag into the controls, then reapplies
 * DetailsVisible so the control resizes itself to the new text. Name edits are done here through a
 * dialog. Editing arguments and deleting are only raised as events for the container to handle.
 * The constructor subscribes to language changes, and Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VallaFen.Core;
using SelriVex.Dialogs;
using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Utils;


namespace SelriVex.Controls
{
	public partial class CreditViewConditionControl : System.Windows.Forms.UserControl, RALLARIO.Winform.Translations.ITranslatable
	{

		#region Variables

		/// <summary>
		/// These static strings are shared by every instance and feed only the tooltips and the
		/// name dialog; LoadStrings reapplies them to the tooltips.
		/// </summary>
		[TranslatableAttribute]
		static string rsEditConditionNameDialogCaption = "Condition name";
		[TranslatableAttribute]
		static string rsEditConditionNameDialogMessage = "Enter condition name:";
		[TranslatableAttribute]
		static string rsEditConditionName = "Edit condition name";
		[TranslatableAttribute]
		static string rsDeleteCondition = "Delete condition";
		[TranslatableAttribute]
		static string rsShowDetails = "Show details";
		[TranslatableAttribute]
		static string rsHideDetails = "Hide details";
		[TranslatableAttribute]
		static string rsUseInQuery = "Check to use condition in the query";
		[TranslatableAttribute]
		static string rsRemoveFromQuery = "Uncheck to remove condition from the query";
		[TranslatableAttribute]
		static string rsClickToEditConditionArguments = "Click to edit condition arguments";

		#endregion Variables

		#region Fields

		private CRKreditViewCondition _condition;
		/// <summary>
		/// Size of the details text, measured when a non-null condition is set. It stays zero until
		/// then and drives the expanded height.
		/// </summary>
		private SizeF _conditionSize = new SizeF(0, 0);

		private bool _selected;

		#endregion Fields

		#region Properties

		public CRKreditViewCondition Condition
		{
			get { return _condition; }
			// A null value is stored but leaves the previous texts in the controls. Setting
			// Checked can fire checkBoxConditionName_CheckedChanged, which writes the same value
			// back to Enabled and updates the tooltip.
			set
			{
				this._condition = value;
				if (_condition != null)
				{
					this.linkLabelName.Text = _condition.Name;
					this.labelConditionDetails.Text = _condition.ToString();
					_conditionSize = Strings.MeasureString(this.labelConditionDetails.Text, this.labelConditionDetails.Font);
					this.checkBoxConditionName.Checked = _condition.Enabled;
					// Self-assignment recomputes the height from the new _conditionSize without
					// changing visibility.
					this.DetailsVisible = this.DetailsVisible;
				}
			}
		}

		public bool DetailsVisible
		{
			get { return this.panelCondition.Visible; }
			set
			{
				this.panelCondition.Visible = value;
				if (value)
				{
					// With the design paddings and a text height of 15.9: 23 + 1 + 1 + 1 + 0 + 0 +
					// 0 + (int)19.9 = 45. The check below then raises that to the 58-pixel
					// minimum.
					int height = this.panelHeader.Height + this.Padding.Top + this.Padding.Bottom +
										   this.panelCondition.Padding.Top + this.panelCondition.Padding.Bottom +
										   this.panelConditionDetails.Padding.Top + this.panelConditionDetails.Padding.Bottom +
										   (int)(this._conditionSize.Height + 4);
					this.Height = height >= 58 ? height : 58;

					toolTip1.SetToolTip(this.buttonDetails, rsHideDetails);
				}
				else
				{
					// Collapsed height is just the header plus the control's own padding, 23 + 1 +
					// 1 = 25 with the design values.
					this.Height = panelHeader.Height + this.Padding.Top + this.Padding.Bottom;

					toolTip1.SetToolTip(this.buttonDetails, rsShowDetails);
				}
			}
		}

		/// <summary>
		/// Only colours change; selection has no other effect inside this control.
		/// </summary>
		public bool Selected
		{
			get { return this._selected; }
			set
			{
				this._selected = value;
				if (value)
				{
					this.BackColor = APSColors.LightOrange;
					this.panelHeader.BackColor = APSColors.LightOrange;
					this.linkLabelName.LinkColor = APSColors.Link;
					this.linkLabelName.ActiveLinkColor = APSColors.LinkActive;
				}
				else
				{
					this.BackColor = Color.LightSteelBlue;
					this.panelHeader.BackColor = APSColors.MiddleBlue;
					this.linkLabelName.LinkColor = APSColors.Link;
					this.linkLabelName.ActiveLinkColor = APSColors.LinkActive;
				}
			}
		}

		#endregion Properties


		#region Events

		public event EventHandler EditConditionRequested;
		public event EventHandler DeleteConditionRequested;
		public event EventHandler NameChanged;

		#endregion Events


		#region Constructors


		/// <summary>
		/// InitializeComponent must run first because LoadStrings and DetailsVisible set tooltips
		/// and sizes on the created controls.
		/// </summary>
		public CreditViewConditionControl()
		{
			this.InitializeComponent();
			LoadStrings();

			this.DetailsVisible = false;

			TranslationManager.Manager.ActiveLanguageChanged += Manager_ActiveLanguageChanged;
		}

		/// <summary>
		/// Reassigning Condition refreshes the name, the details text and the measured height after
		/// the new strings are loaded.
		/// </summary>
		void Manager_ActiveLanguageChanged(object sender, EventArgs e)
		{
			this.LoadStrings();
			this.Condition = this.Condition;
		}

		#endregion Constructors


		#region Methods

		#region ITranslatable Members

		/// <summary>
		/// The label and link label get their text from the condition at runtime, and the checkbox
		/// is removed as well, which keeps all three out of the translatable names.
		/// </summary>
		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			NameValueCollection nvc = TranslationManager.GetNames(this);
			nvc.Remove(checkBoxConditionName.Name);
			nvc.Remove(labelConditionDetails.Name);
			nvc.Remove(linkLabelName.Name);

			return nvc;
		}

		/// <summary>
		/// The checkbox and details tooltips are chosen from the current state, so each describes
		/// what the next click would do.
		/// </summary>
		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);

			toolTip1.ToolTipTitle = DiaText.INFORMATION;
			toolTip1.SetToolTip(this.linkLabelName, rsClickToEditConditionArguments);
			toolTip1.SetToolTip(this.buttonEdit, rsEditConditionName);
			toolTip1.SetToolTip(this.buttonDelete, rsDeleteCondition);
			if (checkBoxConditionName.Checked)
				toolTip1.SetToolTip(this.checkBoxConditionName, rsRemoveFromQuery);
			else
				toolTip1.SetToolTip(this.checkBoxConditionName, rsUseInQuery);

			if (this.DetailsVisible)
			{
				toolTip1.SetToolTip(this.buttonDetails, rsHideDetails);
			}
			else
			{
				toolTip1.SetToolTip(this.buttonDetails, rsShowDetails);
			}
		}

		#endregion ITranslatable Members

		private void buttonExpand_Click(object sender, EventArgs e)
		{
		}

		private void linkLabelName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (this.EditConditionRequested != null)
				this.EditConditionRequested(this, EventArgs.Empty);
		}

		/// <summary>
		/// Requires a condition to be set. The label is refreshed and NameChanged is raised whether
		/// or not the dialog returned OK.
		/// </summary>
		private void buttonEdit_Click(object sender, EventArgs e)
		{
			var dlg = new EditTextDlg(rsEditConditionNameDialogCaption, rsEditConditionNameDialogMessage, false) { Value = this.Condition.Name };
			if (dlg.ShowDialog() == DialogResult.OK)
				this.Condition.Name = dlg.Value;
			this.linkLabelName.Text = this.Condition.Name;
			if (this.NameChanged != null)
				this.NameChanged(this, EventArgs.Empty);
		}

		private void checkBoxConditionName_CheckedChanged(object sender, EventArgs e)
		{
			// Guards against toggling before a condition is assigned.
			if (_condition != null)
				_condition.Enabled = this.checkBoxConditionName.Checked;

			if (checkBoxConditionName.Checked)
				toolTip1.SetToolTip(this.checkBoxConditionName, rsRemoveFromQuery);
			else
				toolTip1.SetToolTip(this.checkBoxConditionName, rsUseInQuery);
		}

		private void buttonDetails_MouseEnter(object sender, EventArgs e)
		{
			if (this.DetailsVisible)
				this.buttonDetails.Image = Properties.Resources.EV_Details_Hide_19_Hover;
			else
				this.buttonDetails.Image = Properties.Resources.EV_Details_Show_19_Hover;
		}

		private void buttonDetails_MouseLeave(object sender, EventArgs e)
		{
			if (this.DetailsVisible)
				this.buttonDetails.Image = Properties.Resources.EV_Details_Hide_19;
			else
				this.buttonDetails.Image = Properties.Resources.EV_Details_Show_19;
		}

		/// <summary>
		/// The pointer is still over the button, so the hover image is reapplied to match the new
		/// state.
		/// </summary>
		private void buttonDetails_Click(object sender, EventArgs e)
		{
			this.DetailsVisible = !this.DetailsVisible;

			this.buttonDetails_MouseEnter(this, EventArgs.Empty);
		}

		private void buttonDelete_Click(object sender, EventArgs e)
		{
			if (this.DeleteConditionRequested != null)
				this.DeleteConditionRequested(this, EventArgs.Empty);
		}

		/// <summary>
		/// The hover images are swapped back on MouseLeave; the same pattern applies to the edit
		/// button.
		/// </summary>
		private void buttonDelete_MouseEnter(object sender, EventArgs e)
		{
			this.buttonDelete.Image = Properties.Resources.GT_Cross_Red_19;
		}

		private void buttonDelete_MouseLeave(object sender, EventArgs e)
		{
			this.buttonDelete.Image = Properties.Resources.GT_Cross_Gray_19;
		}

		private void buttonEdit_MouseEnter(object sender, EventArgs e)
		{
			this.buttonEdit.Image = Properties.Resources.PM_Upravit_16;
		}

		private void buttonEdit_MouseLeave(object sender, EventArgs e)
		{
			this.buttonEdit.Image = Properties.Resources.PM_Upravit_16_BW;
		}

		private void linkLabelName_Click(object sender, EventArgs e)
		{
			// Clicks on the link text are handled by linkLabelName_LinkClicked.
			MouseEventArgs me = e as MouseEventArgs;
			// The hit area is the measured text size anchored at the label's top-left. A click
			// with no mouse data, or one in the empty area to the right of the text, falls through
			// and raises EditConditionRequested here.
			if (me != null && new Rectangle(Point.Empty, TextRenderer.MeasureText(this.linkLabelName.Text, this.linkLabelName.Font)).Contains(me.Location))
				return;
			if (this.EditConditionRequested != null)
				this.EditConditionRequested(this, EventArgs.Empty);
		}

		#endregion Methods
	}
}
