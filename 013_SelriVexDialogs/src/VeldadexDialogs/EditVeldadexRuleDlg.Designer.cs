using System.ComponentModel;
using System.Windows.Forms;

namespace SelriVex.Dialogs.VeldadexDialogs
{
    partial class EditVeldadexRuleDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelriVex.Dialogs.VeldadexDialogs.EditVeldadexRuleDlg));
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelControlButtons = new System.Windows.Forms.Panel();
            this.panelControlButtonsRight = new System.Windows.Forms.Panel();
            this.panelMainContent = new System.Windows.Forms.Panel();
            this.tabControlResource = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxDestinationAreas = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.LabelSourceArea = new System.Windows.Forms.Label();
            this.LabelRuleName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.LabelDirection = new System.Windows.Forms.Label();
            this.comboBoxDirection = new System.Windows.Forms.ComboBox();
            this.comboBoxSourceAreas = new System.Windows.Forms.ComboBox();
            this.labelDestinationArea = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonDestinationCall = new System.Windows.Forms.RadioButton();
            this.radioButtonLandingCall = new System.Windows.Forms.RadioButton();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelControlButtons.SuspendLayout();
            this.panelControlButtonsRight.SuspendLayout();
            this.panelMainContent.SuspendLayout();
            this.tabControlResource.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tableLayoutPanelGeneral.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(235, 3);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(94, 37);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(35, 3);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 37);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(135, 3);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 37);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.panelControlButtonsRight);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 215);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(468, 46);
            this.panelControlButtons.TabIndex = 9;
            // 
            // panelControlButtonsRight
            // 
            this.panelControlButtonsRight.Controls.Add(this.buttonOK);
            this.panelControlButtonsRight.Controls.Add(this.buttonCancel);
            this.panelControlButtonsRight.Controls.Add(this.buttonHelp);
            this.panelControlButtonsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControlButtonsRight.Location = new System.Drawing.Point(92, 0);
            this.panelControlButtonsRight.Name = "panelControlButtonsRight";
            this.panelControlButtonsRight.Size = new System.Drawing.Size(376, 46);
            this.panelControlButtonsRight.TabIndex = 9;
            // 
            // panelMainContent
            // 
            this.panelMainContent.Controls.Add(this.tabControlResource);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(468, 215);
            this.panelMainContent.TabIndex = 10;
            // 
            // tabControlResource
            // 
            this.tabControlResource.Controls.Add(this.tabPageGeneral);
            this.tabControlResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlResource.Location = new System.Drawing.Point(0, 0);
            this.tabControlResource.Name = "tabControlResource";
            this.tabControlResource.SelectedIndex = 0;
            this.tabControlResource.Size = new System.Drawing.Size(468, 215);
            this.tabControlResource.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.tableLayoutPanelGeneral);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 26);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(460, 185);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelGeneral
            // 
            this.tableLayoutPanelGeneral.ColumnCount = 2;
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanelGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxDestinationAreas, 1, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelType, 0, 1);
            this.tableLayoutPanelGeneral.Controls.Add(this.LabelSourceArea, 0, 3);
            this.tableLayoutPanelGeneral.Controls.Add(this.LabelRuleName, 0, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.textBoxName, 1, 0);
            this.tableLayoutPanelGeneral.Controls.Add(this.LabelDirection, 0, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxDirection, 1, 4);
            this.tableLayoutPanelGeneral.Controls.Add(this.comboBoxSourceAreas, 1, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.labelDestinationArea, 0, 2);
            this.tableLayoutPanelGeneral.Controls.Add(this.panel1, 1, 1);
            this.tableLayoutPanelGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelGeneral.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelGeneral.Name = "tableLayoutPanelGeneral";
            this.tableLayoutPanelGeneral.RowCount = 6;
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelGeneral.Size = new System.Drawing.Size(454, 179);
            this.tableLayoutPanelGeneral.TabIndex = 0;
            // 
            // comboBoxDestinationAreas
            // 
            this.comboBoxDestinationAreas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDestinationAreas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDestinationAreas.FormattingEnabled = true;
            this.comboBoxDestinationAreas.Location = new System.Drawing.Point(163, 93);
            this.comboBoxDestinationAreas.Name = "comboBoxDestinationAreas";
            this.comboBoxDestinationAreas.Size = new System.Drawing.Size(288, 25);
            this.comboBoxDestinationAreas.TabIndex = 13;
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelType.Location = new System.Drawing.Point(3, 30);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(154, 30);
            this.labelType.TabIndex = 10;
            this.labelType.Text = "Call type:";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelSourceArea
            // 
            this.LabelSourceArea.AutoSize = true;
            this.LabelSourceArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelSourceArea.Location = new System.Drawing.Point(3, 90);
            this.LabelSourceArea.Name = "LabelSourceArea";
            this.LabelSourceArea.Size = new System.Drawing.Size(154, 30);
            this.LabelSourceArea.TabIndex = 1;
            this.LabelSourceArea.Text = "Destination area:";
            this.LabelSourceArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelRuleName
            // 
            this.LabelRuleName.AutoSize = true;
            this.LabelRuleName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelRuleName.Location = new System.Drawing.Point(3, 0);
            this.LabelRuleName.Name = "LabelRuleName";
            this.LabelRuleName.Size = new System.Drawing.Size(154, 30);
            this.LabelRuleName.TabIndex = 0;
            this.LabelRuleName.Text = "RuleName:";
            this.LabelRuleName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxName
            // 
            this.textBoxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxName.Location = new System.Drawing.Point(163, 3);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(288, 25);
            this.textBoxName.TabIndex = 2;
            // 
            // LabelDirection
            // 
            this.LabelDirection.AutoSize = true;
            this.LabelDirection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelDirection.Location = new System.Drawing.Point(3, 120);
            this.LabelDirection.Name = "LabelDirection";
            this.LabelDirection.Size = new System.Drawing.Size(154, 30);
            this.LabelDirection.TabIndex = 4;
            this.LabelDirection.Text = "Direction:";
            this.LabelDirection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxDirection
            // 
            this.comboBoxDirection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDirection.FormattingEnabled = true;
            this.comboBoxDirection.Location = new System.Drawing.Point(163, 123);
            this.comboBoxDirection.Name = "comboBoxDirection";
            this.comboBoxDirection.Size = new System.Drawing.Size(288, 25);
            this.comboBoxDirection.TabIndex = 6;
            // 
            // comboBoxSourceAreas
            // 
            this.comboBoxSourceAreas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSourceAreas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSourceAreas.FormattingEnabled = true;
            this.comboBoxSourceAreas.Location = new System.Drawing.Point(163, 63);
            this.comboBoxSourceAreas.Name = "comboBoxSourceAreas";
            this.comboBoxSourceAreas.Size = new System.Drawing.Size(288, 25);
            this.comboBoxSourceAreas.TabIndex = 5;
            // 
            // labelDestinationArea
            // 
            this.labelDestinationArea.AutoSize = true;
            this.labelDestinationArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDestinationArea.Location = new System.Drawing.Point(3, 60);
            this.labelDestinationArea.Name = "labelDestinationArea";
            this.labelDestinationArea.Size = new System.Drawing.Size(154, 30);
            this.labelDestinationArea.TabIndex = 11;
            this.labelDestinationArea.Text = "Source area:";
            this.labelDestinationArea.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonDestinationCall);
            this.panel1.Controls.Add(this.radioButtonLandingCall);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(163, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(288, 24);
            this.panel1.TabIndex = 12;
            // 
            // radioButtonDestinationCall
            // 
            this.radioButtonDestinationCall.AutoSize = true;
            this.radioButtonDestinationCall.Location = new System.Drawing.Point(137, 1);
            this.radioButtonDestinationCall.Name = "radioButtonDestinationCall";
            this.radioButtonDestinationCall.Size = new System.Drawing.Size(114, 21);
            this.radioButtonDestinationCall.TabIndex = 1;
            this.radioButtonDestinationCall.TabStop = true;
            this.radioButtonDestinationCall.Text = "Destination call";
            this.radioButtonDestinationCall.UseVisualStyleBackColor = true;
            this.radioButtonDestinationCall.CheckedChanged += new System.EventHandler(this.radioButtonDestinationCall_CheckedChanged);
            // 
            // radioButtonLandingCall
            // 
            this.radioButtonLandingCall.AutoSize = true;
            this.radioButtonLandingCall.Location = new System.Drawing.Point(3, 1);
            this.radioButtonLandingCall.Name = "radioButtonLandingCall";
            this.radioButtonLandingCall.Size = new System.Drawing.Size(95, 21);
            this.radioButtonLandingCall.TabIndex = 0;
            this.radioButtonLandingCall.TabStop = true;
            this.radioButtonLandingCall.Text = "Landing call";
            this.radioButtonLandingCall.UseVisualStyleBackColor = true;
            this.radioButtonLandingCall.CheckedChanged += new System.EventHandler(this.radioButtonLandingCall_CheckedChanged);
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // EditVeldadexRuleDlg
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(468, 261);
            this.Controls.Add(this.panelMainContent);
            this.Controls.Add(this.panelControlButtons);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(397, 300);
            this.Name = "EditVeldadexRuleDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit rule";
            this.panelControlButtons.ResumeLayout(false);
            this.panelControlButtonsRight.ResumeLayout(false);
            this.panelMainContent.ResumeLayout(false);
            this.tabControlResource.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.ResumeLayout(false);
            this.tableLayoutPanelGeneral.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Button buttonHelp;
        private Button buttonOK;
        private Button buttonCancel;
        private Panel panelControlButtons;
        private Panel panelMainContent;
        private TabControl tabControlResource;
        private TabPage tabPageGeneral;
        private TableLayoutPanel tableLayoutPanelGeneral;
        private Label LabelRuleName;
        private Label LabelSourceArea;
        private TextBox textBoxName;
        private Panel panelControlButtonsRight;
        private ImageList imageListIcons;
        private Label LabelDirection;
        private ComboBox comboBoxSourceAreas;
        private ComboBox comboBoxDirection;
        private Label labelType;
        private Label labelDestinationArea;
        private Panel panel1;
        private ComboBox comboBoxDestinationAreas;
        private RadioButton radioButtonDestinationCall;
        private RadioButton radioButtonLandingCall;
    }
}
