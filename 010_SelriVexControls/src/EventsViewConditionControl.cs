/*
 * A WinForms user control that shows one events-view condition as a header row (enable checkbox,
 * clickable name, details toggle, delete button) above a collapsible panel holding the condition's
 * text and an edit-name button. Assigning Condition copies the name, text and Enabled flag into
 * the child controls and measures the text, which DetailsVisible then uses to size the control's
 * height. Clicks either change the condition in place (Enabled through the checkbox, Name through
 * a dialog) or raise EditConditionRequested, DeleteConditionRequested or NameChanged for the owner
 * to handle. Tooltips come from the static translatable strings through LoadStrings, which runs
 * again on every language change; Dispose in the designer part removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Utils;

namespace SelriVex.Controls
{
    public partial class EventsViewConditionControl : UserControl, RALLARIO.Winform.Translations.ITranslatable
    {
        /// <summary>
        /// Backing store for Condition; null until a condition is assigned.
        /// </summary>
        VallaFen.Core.EventsViewCondition _condition { get; set; }

        bool _selected;

        /// <summary>
        /// Assigning null leaves the child controls showing whatever the previous condition put
        /// there.
        /// </summary>
        public VallaFen.Core.EventsViewCondition Condition {
            get { return _condition; }
            set
            {
                _condition = value;
                if (_condition != null)
                {
                    linkLabelName.Text = _condition.Name;
                    labelConditionDetails.Text = _condition.ToString();
                    // Stored so DetailsVisible can compute the expanded height from the text's
                    // measured height.
                    _conditionSize = Strings.MeasureString(labelConditionDetails.Text, labelConditionDetails.Font);
                    // If this changes Checked, CheckedChanged fires, writes the same value back to
                    // Enabled and updates the checkbox tooltip.
                    checkBoxConditionName.Checked = _condition.Enabled;
                    // Reassigning the current value reruns the setter so the height is recomputed
                    // from the newly measured text without changing the expanded state.
                    this.DetailsVisible = this.DetailsVisible;
                }
            }
        }

        public bool DetailsVisible
        {
            get { return panelCondition.Visible; }
            set
            {
                panelCondition.Visible = value;
                if (value)
                {
                    // With the designer's values (header 23, control padding 1+1, panelCondition
                    // padding 1+0, details padding 0) and text 15 high, h = 23+2+1+0+19 = 45,
                    // which is then raised to the 58 minimum; the cast drops any fraction after
                    // the 4 is added.
                    int h = this.panelHeader.Height + this.Padding.Top + this.Padding.Bottom +
                        this.panelCondition.Padding.Top + this.panelCondition.Padding.Bottom +
                        this.panelConditionDetails.Padding.Top + this.panelConditionDetails.Padding.Bottom +
                        (int)(_conditionSize.Height + 4);
                    this.Height = h >= 58 ? h : 58;
                    toolTip1.SetToolTip(buttonDetails, rsHideDetails);
                }
                else
                {
                    // Collapsed height is just the header plus the control's padding, 23+1+1 = 25
                    // with the designer's values.
                    this.Height = this.panelHeader.Height + this.Padding.Top + this.Padding.Bottom;
                    toolTip1.SetToolTip(buttonDetails, rsShowDetails);
                }
            }
        }

        /// <summary>
        /// Only the control and header background colours differ between the two states; the link
        /// colours are given the same values in both branches.
        /// </summary>
        public bool Selected
        {
            get { return _selected; }
            set
            {
                _selected = value;
                if (_selected)
                {
                    this.BackColor = VallaFen.Core.APSColors.LightOrange;
                    this.panelHeader.BackColor = VallaFen.Core.APSColors.LightOrange;
                    this.linkLabelName.LinkColor = VallaFen.Core.APSColors.Link;
                    this.linkLabelName.ActiveLinkColor = VallaFen.Core.APSColors.LinkActive;
                }
                else
                {
                    this.BackColor = System.Drawing.Color.LightSteelBlue;
                    this.panelHeader.BackColor = VallaFen.Core.APSColors.MiddleBlue;
                    this.linkLabelName.LinkColor = VallaFen.Core.APSColors.Link;
                    this.linkLabelName.ActiveLinkColor = VallaFen.Core.APSColors.LinkActive;
                }
            }
        }

        /// <summary>
        /// LoadStrings runs before DetailsVisible is first set, so its details tooltip is then set
        /// again by the setter; the static manager holds this handler until Dispose removes it.
        /// </summary>
        public EventsViewConditionControl()
        {
            InitializeComponent();
            LoadStrings();
            this.DetailsVisible = false;
            RALLARIO.Winform.Translations.TranslationManager.Manager.ActiveLanguageChanged += Manager_ActiveLanguageChanged;
        }

        /// <summary>
        /// Reassigning Condition refreshes the name and details text and re-measures it, so the
        /// height follows the newly loaded strings.
        /// </summary>
        void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            this.LoadStrings();
            this.Condition = this.Condition;
        }

        /// <summary>
        /// Drops the three controls whose text comes from the condition, so the returned names do
        /// not include them.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            System.Collections.Specialized.NameValueCollection names = RALLARIO.Winform.Translations.TranslationManager.GetNames(this);
            names.Remove(checkBoxConditionName.Name);
            names.Remove(labelConditionDetails.Name);
            names.Remove(linkLabelName.Name);
            return names;
        }

        /// <summary>
        /// The checkbox and details tooltips are picked from the current state, matching what
        /// CheckedChanged and DetailsVisible set.
        /// </summary>
        public void LoadStrings()
        {
            RALLARIO.Winform.Translations.TranslationManager.LoadStrings(this);
            toolTip1.ToolTipTitle = RALLARIO.Winform.Translations.DiaText.INFORMATION;
            toolTip1.SetToolTip(linkLabelName, rsClickToEditConditionArguments);
            toolTip1.SetToolTip(buttonEdit, rsEditConditionName);
            toolTip1.SetToolTip(buttonDelete, rsDeleteCondition);
            if (checkBoxConditionName.Checked)
                toolTip1.SetToolTip(checkBoxConditionName, rsRemoveFromQuery);
            else
                toolTip1.SetToolTip(checkBoxConditionName, rsUseInQuery);
            if (this.DetailsVisible)
                toolTip1.SetToolTip(buttonDetails, rsHideDetails);
            else
                toolTip1.SetToolTip(buttonDetails, rsShowDetails);
        }

        #region IL TRANSLATOR STRINGS
        /// <summary>
        /// Static, so each string is shared by every instance of the control.
        /// </summary>
        [RALLARIO.Winform.Translations.Translatable]
        static string rsEditConditionNameDialogCaption = "Condition name";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsEditConditionNameDialogMessage = "Enter condition name:";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsEditConditionName = "Edit condition name";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsDeleteCondition = "Delete condition";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsShowDetails = "Show details";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsHideDetails = "Hide details";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsUseInQuery = "Check to use condition in the query";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsRemoveFromQuery = "Uncheck to remove condition from the query";
        [RALLARIO.Winform.Translations.Translatable]
        static string rsClickToEditConditionArguments = "Click to edit condition arguments";
        #endregion

        /// <summary>
        /// Zero until a condition is assigned; expanding then gives 23+2+1+4 = 30, which the 58
        /// minimum overrides.
        /// </summary>
        SizeF _conditionSize = new SizeF(0, 0);

        private void buttonExpand_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each is raised with this control as sender and empty arguments; the control itself does
        /// nothing else for edit or delete.
        /// </summary>
        public event EventHandler EditConditionRequested;
        public event EventHandler DeleteConditionRequested;
        public event EventHandler NameChanged;

        /// <summary>
        /// Clicking the link text asks the owner to edit the condition's arguments.
        /// </summary>
        private void linkLabelName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.EditConditionRequested != null)
                this.EditConditionRequested(this, new EventArgs());
        }

        /// <summary>
        /// Needs Condition to be set. The label refresh and NameChanged happen even when the dialog
        /// is cancelled and the name is left unchanged.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            SelriVex.Dialogs.EditTextDlg dlg = new Dialogs.EditTextDlg(rsEditConditionNameDialogCaption, rsEditConditionNameDialogMessage, false);
            dlg.Value = this.Condition.Name;
            if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
            {
                this.Condition.Name = dlg.Value;                
            }
            linkLabelName.Text = this.Condition.Name;
            if (this.NameChanged != null)
                this.NameChanged(this, new EventArgs());
        }

        /// <summary>
        /// The tooltip describes what the next click will do: remove the condition from the query
        /// when checked, add it when unchecked.
        /// </summary>
        private void checkBoxConditionName_CheckedChanged(object sender, EventArgs e)
        {
            if( _condition != null )
                _condition.Enabled = checkBoxConditionName.Checked;
            if (checkBoxConditionName.Checked)
                toolTip1.SetToolTip(checkBoxConditionName, rsRemoveFromQuery);
            else
                toolTip1.SetToolTip(checkBoxConditionName, rsUseInQuery);
        }

        /// <summary>
        /// The hover image is picked from the current state, showing the hide icon while details
        /// are visible.
        /// </summary>
        private void buttonDetails_MouseEnter(object sender, EventArgs e)
        {
            if (this.DetailsVisible)
                buttonDetails.Image = global::SelriVex.Controls.Properties.Resources.EV_Details_Hide_19_Hover;
            else
                buttonDetails.Image = global::SelriVex.Controls.Properties.Resources.EV_Details_Show_19_Hover;            
        }

        private void buttonDetails_MouseLeave(object sender, EventArgs e)
        {
            if (this.DetailsVisible)
                buttonDetails.Image = global::SelriVex.Controls.Properties.Resources.EV_Details_Hide_19;            
            else
                buttonDetails.Image = global::SelriVex.Controls.Properties.Resources.EV_Details_Show_19;            
        }

        /// <summary>
        /// The hover image is reapplied right after toggling because the pointer is still over the
        /// button, so the icon follows the new state.
        /// </summary>
        private void buttonDetails_Click(object sender, EventArgs e)
        {
            this.DetailsVisible = !this.DetailsVisible;
            buttonDetails_MouseEnter(this, new EventArgs());
        }

        /// <summary>
        /// Only notifies the owner; the control does not remove itself or clear its condition.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.DeleteConditionRequested != null)
                this.DeleteConditionRequested(this, new EventArgs());
        }

        /// <summary>
        /// Red cross while hovered, gray otherwise.
        /// </summary>
        private void buttonDelete_MouseEnter(object sender, EventArgs e)
        {
            buttonDelete.Image = SelriVex.Controls.Properties.Resources.GT_Cross_Red_19;
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            buttonDelete.Image = SelriVex.Controls.Properties.Resources.GT_Cross_Gray_19;
        }

        /// <summary>
        /// Coloured icon while hovered, black-and-white otherwise.
        /// </summary>
        private void buttonEdit_MouseEnter(object sender, EventArgs e)
        {
            buttonEdit.Image = SelriVex.Controls.Properties.Resources.PM_Upravit_16;
        }

        private void buttonEdit_MouseLeave(object sender, EventArgs e)
        {
            buttonEdit.Image = SelriVex.Controls.Properties.Resources.PM_Upravit_16_BW;
        }

        private void linkLabelName_Click(object sender, EventArgs e)
        {
            // Clicks on the link text are handled by linkLabelName_LinkClicked.
            MouseEventArgs me = e as MouseEventArgs;
            // The text's bounds are measured from the label's top-left corner, ignoring alignment;
            // a mouse click inside them returns so it is not handled twice, while a click
            // elsewhere in the docked label, or one without mouse arguments, raises the edit
            // request here.
            if (me != null && new Rectangle(Point.Empty, TextRenderer.MeasureText(this.linkLabelName.Text, this.linkLabelName.Font)).Contains(me.Location))
                return;
            if (this.EditConditionRequested != null)
                this.EditConditionRequested(this, new EventArgs());
        }
    }
}
