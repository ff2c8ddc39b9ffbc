namespace RALLARIO.SQLReporter.Controls
{
	partial class TemplateControl
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateControl));
			this.panelTemplateName = new System.Windows.Forms.Panel();
			this.textBoxTemplateName = new System.Windows.Forms.TextBox();
			this.labelTemplateName = new System.Windows.Forms.Label();
			this.panelVariablesHeader = new System.Windows.Forms.Panel();
			this.toolStripVariables = new System.Windows.Forms.ToolStrip();
			this.toolStripLabelVariables = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSplitButtonAddVariable = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripMenuItemAddInt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddVarchar = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddDateTime = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAddDictionary = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.createScriptHeaderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripButtonModeDesignUser = new System.Windows.Forms.ToolStripButton();
			this.textBoxQueryString = new System.Windows.Forms.TextBox();
			this.panelScriptHeaderHeader = new System.Windows.Forms.Panel();
			this.labelQueryScriptHeader = new System.Windows.Forms.Label();
			this.panelVariables = new System.Windows.Forms.Panel();
			this.panelVariablesList = new System.Windows.Forms.Panel();
			this.splitterVariablesListProperties = new System.Windows.Forms.Splitter();
			this.panelSelectedVariableProperties = new System.Windows.Forms.Panel();
			this.propertyGridVariable = new System.Windows.Forms.PropertyGrid();
			this.panelScript = new System.Windows.Forms.Panel();
			this.panelScriptCodeHeader = new System.Windows.Forms.Panel();
			this.labelQueryScriptCode = new System.Windows.Forms.Label();
			this.splitterQueryScript = new System.Windows.Forms.Splitter();
			this.textBoxScriptHeader = new System.Windows.Forms.TextBox();
			this.splitterVariablesScript = new System.Windows.Forms.Splitter();
			this.panelTemplateName.SuspendLayout();
			this.panelVariablesHeader.SuspendLayout();
			this.toolStripVariables.SuspendLayout();
			this.panelScriptHeaderHeader.SuspendLayout();
			this.panelVariables.SuspendLayout();
			this.panelSelectedVariableProperties.SuspendLayout();
			this.panelScript.SuspendLayout();
			this.panelScriptCodeHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTemplateName
			// 
			this.panelTemplateName.AutoSize = true;
			this.panelTemplateName.Controls.Add(this.textBoxTemplateName);
			this.panelTemplateName.Controls.Add(this.labelTemplateName);
			this.panelTemplateName.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTemplateName.Location = new System.Drawing.Point(0, 0);
			this.panelTemplateName.Name = "panelTemplateName";
			this.panelTemplateName.Size = new System.Drawing.Size(608, 22);
			this.panelTemplateName.TabIndex = 0;
			// 
			// textBoxTemplateName
			// 
			this.textBoxTemplateName.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxTemplateName.Location = new System.Drawing.Point(87, 0);
			this.textBoxTemplateName.Name = "textBoxTemplateName";
			this.textBoxTemplateName.Size = new System.Drawing.Size(521, 22);
			this.textBoxTemplateName.TabIndex = 1;
			this.textBoxTemplateName.TextChanged += new System.EventHandler(this.textBoxTemplateName_TextChanged);
			// 
			// labelTemplateName
			// 
			this.labelTemplateName.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelTemplateName.Location = new System.Drawing.Point(0, 0);
			this.labelTemplateName.MinimumSize = new System.Drawing.Size(0, 21);
			this.labelTemplateName.Name = "labelTemplateName";
			this.labelTemplateName.Size = new System.Drawing.Size(87, 22);
			this.labelTemplateName.TabIndex = 0;
			this.labelTemplateName.Text = "Name";
			this.labelTemplateName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelVariablesHeader
			// 
			this.panelVariablesHeader.AutoSize = true;
			this.panelVariablesHeader.Controls.Add(this.toolStripVariables);
			this.panelVariablesHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelVariablesHeader.Location = new System.Drawing.Point(0, 0);
			this.panelVariablesHeader.Name = "panelVariablesHeader";
			this.panelVariablesHeader.Size = new System.Drawing.Size(608, 25);
			this.panelVariablesHeader.TabIndex = 0;
			// 
			// toolStripVariables
			// 
			this.toolStripVariables.BackColor = System.Drawing.SystemColors.ControlDark;
			this.toolStripVariables.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.toolStripVariables.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripVariables.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripLabelVariables,
			this.toolStripSplitButtonAddVariable,
			this.toolStripButtonModeDesignUser});
			this.toolStripVariables.Location = new System.Drawing.Point(0, 0);
			this.toolStripVariables.Name = "toolStripVariables";
			this.toolStripVariables.Size = new System.Drawing.Size(608, 25);
			this.toolStripVariables.TabIndex = 2;
			this.toolStripVariables.Text = "toolStrip1";
			// 
			// toolStripLabelVariables
			// 
			this.toolStripLabelVariables.Name = "toolStripLabelVariables";
			this.toolStripLabelVariables.Size = new System.Drawing.Size(61, 22);
			this.toolStripLabelVariables.Text = "Variables";
			// 
			// toolStripSplitButtonAddVariable
			// 
			this.toolStripSplitButtonAddVariable.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSplitButtonAddVariable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripSplitButtonAddVariable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemAddInt,
			this.toolStripMenuItemAddVarchar,
			this.toolStripMenuItemAddDateTime,
			this.toolStripMenuItemAddDictionary,
			this.toolStripMenuItem1,
			this.createScriptHeaderToolStripMenuItem});
			this.toolStripSplitButtonAddVariable.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButtonAddVariable.Image")));
			this.toolStripSplitButtonAddVariable.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButtonAddVariable.Name = "toolStripSplitButtonAddVariable";
			this.toolStripSplitButtonAddVariable.Size = new System.Drawing.Size(77, 22);
			this.toolStripSplitButtonAddVariable.Text = "Variables";
			// 
			// toolStripMenuItemAddInt
			// 
			this.toolStripMenuItemAddInt.Name = "toolStripMenuItemAddInt";
			this.toolStripMenuItemAddInt.Size = new System.Drawing.Size(195, 22);
			this.toolStripMenuItemAddInt.Text = "Int";
			this.toolStripMenuItemAddInt.Click += new System.EventHandler(this.toolStripMenuItemAddInt_Click);
			// 
			// toolStripMenuItemAddVarchar
			// 
			this.toolStripMenuItemAddVarchar.Name = "toolStripMenuItemAddVarchar";
			this.toolStripMenuItemAddVarchar.Size = new System.Drawing.Size(195, 22);
			this.toolStripMenuItemAddVarchar.Text = "Varchar";
			this.toolStripMenuItemAddVarchar.Click += new System.EventHandler(this.toolStripMenuItemAddVarchar_Click);
			// 
			// toolStripMenuItemAddDateTime
			// 
			this.toolStripMenuItemAddDateTime.Name = "toolStripMenuItemAddDateTime";
			this.toolStripMenuItemAddDateTime.Size = new System.Drawing.Size(195, 22);
			this.toolStripMenuItemAddDateTime.Text = "DateTime";
			this.toolStripMenuItemAddDateTime.Click += new System.EventHandler(this.toolStripMenuItemAddDateTime_Click);
			// 
			// toolStripMenuItemAddDictionary
			// 
			this.toolStripMenuItemAddDictionary.Name = "toolStripMenuItemAddDictionary";
			this.toolStripMenuItemAddDictionary.Size = new System.Drawing.Size(195, 22);
			this.toolStripMenuItemAddDictionary.Text = "Dictionary";
			this.toolStripMenuItemAddDictionary.Click += new System.EventHandler(this.toolStripMenuItemAddDictionary_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(192, 6);
			// 
			// createScriptHeaderToolStripMenuItem
			// 
			this.createScriptHeaderToolStripMenuItem.Name = "createScriptHeaderToolStripMenuItem";
			this.createScriptHeaderToolStripMenuItem.Size = new System.Drawing.Size(195, 22);
			this.createScriptHeaderToolStripMenuItem.Text = "Create script header";
			this.createScriptHeaderToolStripMenuItem.Click += new System.EventHandler(this.createScriptHeaderToolStripMenuItem_Click);
			// 
			// toolStripButtonModeDesignUser
			// 
			this.toolStripButtonModeDesignUser.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonModeDesignUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButtonModeDesignUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonModeDesignUser.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonModeDesignUser.Name = "toolStripButtonModeDesignUser";
			this.toolStripButtonModeDesignUser.Size = new System.Drawing.Size(90, 22);
			this.toolStripButtonModeDesignUser.Text = "Design mode";
			this.toolStripButtonModeDesignUser.Click += new System.EventHandler(this.toolStripButtonModeDesignUser_Click);
			// 
			// textBoxQueryString
			// 
			this.textBoxQueryString.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxQueryString.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxQueryString.Font = new System.Drawing.Font("Consolas", 11F);
			this.textBoxQueryString.Location = new System.Drawing.Point(0, 129);
			this.textBoxQueryString.Multiline = true;
			this.textBoxQueryString.Name = "textBoxQueryString";
			this.textBoxQueryString.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxQueryString.Size = new System.Drawing.Size(608, 97);
			this.textBoxQueryString.TabIndex = 1;
			this.textBoxQueryString.WordWrap = false;
			this.textBoxQueryString.TextChanged += new System.EventHandler(this.textBoxQueryString_TextChanged);
			// 
			// panelScriptHeaderHeader
			// 
			this.panelScriptHeaderHeader.AutoSize = true;
			this.panelScriptHeaderHeader.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelScriptHeaderHeader.Controls.Add(this.labelQueryScriptHeader);
			this.panelScriptHeaderHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelScriptHeaderHeader.Location = new System.Drawing.Point(0, 0);
			this.panelScriptHeaderHeader.Name = "panelScriptHeaderHeader";
			this.panelScriptHeaderHeader.Size = new System.Drawing.Size(608, 21);
			this.panelScriptHeaderHeader.TabIndex = 0;
			// 
			// labelQueryScriptHeader
			// 
			this.labelQueryScriptHeader.AutoSize = true;
			this.labelQueryScriptHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelQueryScriptHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.labelQueryScriptHeader.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelQueryScriptHeader.Location = new System.Drawing.Point(0, 0);
			this.labelQueryScriptHeader.MinimumSize = new System.Drawing.Size(0, 21);
			this.labelQueryScriptHeader.Name = "labelQueryScriptHeader";
			this.labelQueryScriptHeader.Size = new System.Drawing.Size(88, 21);
			this.labelQueryScriptHeader.TabIndex = 2;
			this.labelQueryScriptHeader.Text = "Script header";
			this.labelQueryScriptHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelVariables
			// 
			this.panelVariables.Controls.Add(this.panelVariablesList);
			this.panelVariables.Controls.Add(this.splitterVariablesListProperties);
			this.panelVariables.Controls.Add(this.panelSelectedVariableProperties);
			this.panelVariables.Controls.Add(this.panelVariablesHeader);
			this.panelVariables.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelVariables.Location = new System.Drawing.Point(0, 22);
			this.panelVariables.Name = "panelVariables";
			this.panelVariables.Size = new System.Drawing.Size(608, 204);
			this.panelVariables.TabIndex = 2;
			// 
			// panelVariablesList
			// 
			this.panelVariablesList.AutoScroll = true;
			this.panelVariablesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelVariablesList.Location = new System.Drawing.Point(0, 25);
			this.panelVariablesList.Name = "panelVariablesList";
			this.panelVariablesList.Size = new System.Drawing.Size(410, 179);
			this.panelVariablesList.TabIndex = 1;
			// 
			// splitterVariablesListProperties
			// 
			this.splitterVariablesListProperties.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitterVariablesListProperties.Dock = System.Windows.Forms.DockStyle.Right;
			this.splitterVariablesListProperties.Location = new System.Drawing.Point(410, 25);
			this.splitterVariablesListProperties.Name = "splitterVariablesListProperties";
			this.splitterVariablesListProperties.Size = new System.Drawing.Size(3, 179);
			this.splitterVariablesListProperties.TabIndex = 2;
			this.splitterVariablesListProperties.TabStop = false;
			// 
			// panelSelectedVariableProperties
			// 
			this.panelSelectedVariableProperties.Controls.Add(this.propertyGridVariable);
			this.panelSelectedVariableProperties.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelSelectedVariableProperties.Location = new System.Drawing.Point(413, 25);
			this.panelSelectedVariableProperties.Name = "panelSelectedVariableProperties";
			this.panelSelectedVariableProperties.Size = new System.Drawing.Size(195, 179);
			this.panelSelectedVariableProperties.TabIndex = 3;
			// 
			// propertyGridVariable
			// 
			this.propertyGridVariable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridVariable.Font = new System.Drawing.Font("Consolas", 9.75F);
			this.propertyGridVariable.HelpVisible = false;
			this.propertyGridVariable.LineColor = System.Drawing.SystemColors.ControlDark;
			this.propertyGridVariable.Location = new System.Drawing.Point(0, 0);
			this.propertyGridVariable.Name = "propertyGridVariable";
			this.propertyGridVariable.Size = new System.Drawing.Size(195, 179);
			this.propertyGridVariable.TabIndex = 0;
			this.propertyGridVariable.ToolbarVisible = false;
			this.propertyGridVariable.ViewBackColor = System.Drawing.SystemColors.Control;
			this.propertyGridVariable.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridVariable_PropertyValueChanged);
			// 
			// panelScript
			// 
			this.panelScript.Controls.Add(this.textBoxQueryString);
			this.panelScript.Controls.Add(this.panelScriptCodeHeader);
			this.panelScript.Controls.Add(this.splitterQueryScript);
			this.panelScript.Controls.Add(this.textBoxScriptHeader);
			this.panelScript.Controls.Add(this.panelScriptHeaderHeader);
			this.panelScript.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelScript.Location = new System.Drawing.Point(0, 226);
			this.panelScript.Name = "panelScript";
			this.panelScript.Size = new System.Drawing.Size(608, 226);
			this.panelScript.TabIndex = 3;
			// 
			// panelScriptCodeHeader
			// 
			this.panelScriptCodeHeader.AutoSize = true;
			this.panelScriptCodeHeader.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelScriptCodeHeader.Controls.Add(this.labelQueryScriptCode);
			this.panelScriptCodeHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelScriptCodeHeader.Location = new System.Drawing.Point(0, 108);
			this.panelScriptCodeHeader.Name = "panelScriptCodeHeader";
			this.panelScriptCodeHeader.Size = new System.Drawing.Size(608, 21);
			this.panelScriptCodeHeader.TabIndex = 4;
			// 
			// labelQueryScriptCode
			// 
			this.labelQueryScriptCode.AutoSize = true;
			this.labelQueryScriptCode.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelQueryScriptCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.labelQueryScriptCode.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelQueryScriptCode.Location = new System.Drawing.Point(0, 0);
			this.labelQueryScriptCode.MinimumSize = new System.Drawing.Size(0, 21);
			this.labelQueryScriptCode.Name = "labelQueryScriptCode";
			this.labelQueryScriptCode.Size = new System.Drawing.Size(76, 21);
			this.labelQueryScriptCode.TabIndex = 2;
			this.labelQueryScriptCode.Text = "Script code";
			this.labelQueryScriptCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splitterQueryScript
			// 
			this.splitterQueryScript.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitterQueryScript.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitterQueryScript.Location = new System.Drawing.Point(0, 105);
			this.splitterQueryScript.Name = "splitterQueryScript";
			this.splitterQueryScript.Size = new System.Drawing.Size(608, 3);
			this.splitterQueryScript.TabIndex = 3;
			this.splitterQueryScript.TabStop = false;
			// 
			// textBoxScriptHeader
			// 
			this.textBoxScriptHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxScriptHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.textBoxScriptHeader.Font = new System.Drawing.Font("Consolas", 11F);
			this.textBoxScriptHeader.Location = new System.Drawing.Point(0, 21);
			this.textBoxScriptHeader.Multiline = true;
			this.textBoxScriptHeader.Name = "textBoxScriptHeader";
			this.textBoxScriptHeader.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxScriptHeader.Size = new System.Drawing.Size(608, 84);
			this.textBoxScriptHeader.TabIndex = 2;
			this.textBoxScriptHeader.WordWrap = false;
			// 
			// splitterVariablesScript
			// 
			this.splitterVariablesScript.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitterVariablesScript.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterVariablesScript.Location = new System.Drawing.Point(0, 223);
			this.splitterVariablesScript.Name = "splitterVariablesScript";
			this.splitterVariablesScript.Size = new System.Drawing.Size(608, 3);
			this.splitterVariablesScript.TabIndex = 4;
			this.splitterVariablesScript.TabStop = false;
			// 
			// TemplateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.splitterVariablesScript);
			this.Controls.Add(this.panelVariables);
			this.Controls.Add(this.panelScript);
			this.Controls.Add(this.panelTemplateName);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.Name = "TemplateControl";
			this.Size = new System.Drawing.Size(608, 452);
			this.Load += new System.EventHandler(this.TemplateControl_Load);
			this.panelTemplateName.ResumeLayout(false);
			this.panelTemplateName.PerformLayout();
			this.panelVariablesHeader.ResumeLayout(false);
			this.panelVariablesHeader.PerformLayout();
			this.toolStripVariables.ResumeLayout(false);
			this.toolStripVariables.PerformLayout();
			this.panelScriptHeaderHeader.ResumeLayout(false);
			this.panelScriptHeaderHeader.PerformLayout();
			this.panelVariables.ResumeLayout(false);
			this.panelVariables.PerformLayout();
			this.panelSelectedVariableProperties.ResumeLayout(false);
			this.panelScript.ResumeLayout(false);
			this.panelScript.PerformLayout();
			this.panelScriptCodeHeader.ResumeLayout(false);
			this.panelScriptCodeHeader.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel panelTemplateName;
		private System.Windows.Forms.TextBox textBoxTemplateName;
		private System.Windows.Forms.Label labelTemplateName;
		private System.Windows.Forms.Panel panelVariablesHeader;
		private System.Windows.Forms.Panel panelScriptHeaderHeader;
		private System.Windows.Forms.Label labelQueryScriptHeader;
		private System.Windows.Forms.TextBox textBoxQueryString;
		private System.Windows.Forms.ToolStrip toolStripVariables;
		private System.Windows.Forms.ToolStripLabel toolStripLabelVariables;
		private System.Windows.Forms.ToolStripSplitButton toolStripSplitButtonAddVariable;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddInt;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddVarchar;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddDateTime;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddDictionary;
		private System.Windows.Forms.Panel panelVariables;
		private System.Windows.Forms.Panel panelSelectedVariableProperties;
		private System.Windows.Forms.PropertyGrid propertyGridVariable;
		private System.Windows.Forms.Panel panelScript;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem createScriptHeaderToolStripMenuItem;
		private System.Windows.Forms.TextBox textBoxScriptHeader;
		private System.Windows.Forms.Splitter splitterQueryScript;
		private System.Windows.Forms.ToolStripButton toolStripButtonModeDesignUser;
		private System.Windows.Forms.Splitter splitterVariablesListProperties;
		private System.Windows.Forms.Panel panelScriptCodeHeader;
		private System.Windows.Forms.Label labelQueryScriptCode;
		private System.Windows.Forms.Splitter splitterVariablesScript;
		private System.Windows.Forms.Panel panelVariablesList;
	}
}
