namespace SelriVex.Dialogs
{
    partial class ImportCSVDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCSVDialog));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.panelMenu = new System.Windows.Forms.Panel();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonTranslate = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonImportSettings = new System.Windows.Forms.Button();
            this.buttonOpenFile = new System.Windows.Forms.Button();
            this.panelQuickHelp = new System.Windows.Forms.Panel();
            this.labelButtonsHint = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewDataFields = new System.Windows.Forms.ListView();
            this.columnHeaderDataField = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBoundColumn = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripDataFields = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.unbindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelDataFieldsHeader = new System.Windows.Forms.Panel();
            this.labelDataBinding = new System.Windows.Forms.Label();
            this.dataGridViewData = new System.Windows.Forms.DataGridView();
            this.panelDataHeader = new System.Windows.Forms.Panel();
            this.labelData = new System.Windows.Forms.Label();
            this.panelHeader.SuspendLayout();
            this.panelMenu.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelQuickHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStripDataFields.SuspendLayout();
            this.panelDataFieldsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).BeginInit();
            this.panelDataHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelHeader.Controls.Add(this.panelMenu);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.panelHeader.Size = new System.Drawing.Size(658, 97);
            this.panelHeader.TabIndex = 3;
            // 
            // panelMenu
            // 
            this.panelMenu.Controls.Add(this.panelButtons);
            this.panelMenu.Controls.Add(this.panelQuickHelp);
            this.panelMenu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMenu.Location = new System.Drawing.Point(0, 0);
            this.panelMenu.Name = "panelMenu";
            this.panelMenu.Size = new System.Drawing.Size(658, 95);
            this.panelMenu.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.panelButtons.Controls.Add(this.buttonTranslate);
            this.panelButtons.Controls.Add(this.buttonHelp);
            this.panelButtons.Controls.Add(this.buttonImport);
            this.panelButtons.Controls.Add(this.buttonImportSettings);
            this.panelButtons.Controls.Add(this.buttonOpenFile);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelButtons.Location = new System.Drawing.Point(0, 0);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(658, 71);
            this.panelButtons.TabIndex = 5;
            // 
            // buttonTranslate
            // 
            this.buttonTranslate.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonTranslate.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonTranslate.Image = global::SelriVex.Dialogs.Properties.Resources.Transalte_36;
            this.buttonTranslate.Location = new System.Drawing.Point(478, 0);
            this.buttonTranslate.Name = "buttonTranslate";
            this.buttonTranslate.Size = new System.Drawing.Size(90, 71);
            this.buttonTranslate.TabIndex = 8;
            this.buttonTranslate.Text = "Translate";
            this.buttonTranslate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonTranslate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonTranslate.UseVisualStyleBackColor = true;
            this.buttonTranslate.Visible = false;
            this.buttonTranslate.Click += new System.EventHandler(this.buttonTranslate_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonHelp.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonHelp.Image = global::SelriVex.Dialogs.Properties.Resources.Help_36;
            this.buttonHelp.Location = new System.Drawing.Point(568, 0);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(90, 71);
            this.buttonHelp.TabIndex = 7;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonHelp.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // buttonImport
            // 
            this.buttonImport.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonImport.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonImport.Image = global::SelriVex.Dialogs.Properties.Resources.PM_UserEvent_36;
            this.buttonImport.Location = new System.Drawing.Point(180, 0);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(90, 71);
            this.buttonImport.TabIndex = 6;
            this.buttonImport.Text = "Import";
            this.buttonImport.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonImport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonImport.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonImport.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // buttonImportSettings
            // 
            this.buttonImportSettings.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonImportSettings.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonImportSettings.Image = global::SelriVex.Dialogs.Properties.Resources.Setting_36;
            this.buttonImportSettings.Location = new System.Drawing.Point(90, 0);
            this.buttonImportSettings.Name = "buttonImportSettings";
            this.buttonImportSettings.Size = new System.Drawing.Size(90, 71);
            this.buttonImportSettings.TabIndex = 5;
            this.buttonImportSettings.Text = "Settings";
            this.buttonImportSettings.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonImportSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonImportSettings.UseVisualStyleBackColor = true;
            this.buttonImportSettings.Click += new System.EventHandler(this.buttonImportSettings_Click);
            this.buttonImportSettings.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonImportSettings.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // buttonOpenFile
            // 
            this.buttonOpenFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonOpenFile.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.buttonOpenFile.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpenFile.Image")));
            this.buttonOpenFile.Location = new System.Drawing.Point(0, 0);
            this.buttonOpenFile.Name = "buttonOpenFile";
            this.buttonOpenFile.Size = new System.Drawing.Size(90, 71);
            this.buttonOpenFile.TabIndex = 4;
            this.buttonOpenFile.Text = "Open file";
            this.buttonOpenFile.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonOpenFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonOpenFile.UseVisualStyleBackColor = true;
            this.buttonOpenFile.Click += new System.EventHandler(this.buttonOpenFile_Click);
            this.buttonOpenFile.MouseEnter += new System.EventHandler(this.button_MouseEnter);
            this.buttonOpenFile.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            // 
            // panelQuickHelp
            // 
            this.panelQuickHelp.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
            this.panelQuickHelp.Controls.Add(this.labelButtonsHint);
            this.panelQuickHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelQuickHelp.Location = new System.Drawing.Point(0, 71);
            this.panelQuickHelp.Name = "panelQuickHelp";
            this.panelQuickHelp.Padding = new System.Windows.Forms.Padding(4, 1, 1, 1);
            this.panelQuickHelp.Size = new System.Drawing.Size(658, 24);
            this.panelQuickHelp.TabIndex = 4;
            // 
            // labelButtonsHint
            // 
            this.labelButtonsHint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelButtonsHint.Location = new System.Drawing.Point(4, 1);
            this.labelButtonsHint.Name = "labelButtonsHint";
            this.labelButtonsHint.Size = new System.Drawing.Size(653, 22);
            this.labelButtonsHint.TabIndex = 0;
            this.labelButtonsHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 97);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.splitContainer1.Panel1.Controls.Add(this.listViewDataFields);
            this.splitContainer1.Panel1.Controls.Add(this.panelDataFieldsHeader);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridViewData);
            this.splitContainer1.Panel2.Controls.Add(this.panelDataHeader);
            this.splitContainer1.Size = new System.Drawing.Size(658, 313);
            this.splitContainer1.SplitterDistance = 219;
            this.splitContainer1.TabIndex = 4;
            // 
            // listViewDataFields
            // 
            this.listViewDataFields.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewDataFields.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDataField,
            this.columnHeaderBoundColumn});
            this.listViewDataFields.ContextMenuStrip = this.contextMenuStripDataFields;
            this.listViewDataFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDataFields.FullRowSelect = true;
            this.listViewDataFields.HideSelection = false;
            this.listViewDataFields.Location = new System.Drawing.Point(0, 24);
            this.listViewDataFields.Name = "listViewDataFields";
            this.listViewDataFields.Size = new System.Drawing.Size(219, 289);
            this.listViewDataFields.TabIndex = 1;
            this.listViewDataFields.UseCompatibleStateImageBehavior = false;
            this.listViewDataFields.View = System.Windows.Forms.View.Details;
            this.listViewDataFields.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listViewDataFields_ItemDrag);
            // 
            // columnHeaderDataField
            // 
            this.columnHeaderDataField.Text = "Data field";
            this.columnHeaderDataField.Width = 92;
            // 
            // columnHeaderBoundColumn
            // 
            this.columnHeaderBoundColumn.Text = "Bound column";
            this.columnHeaderBoundColumn.Width = 94;
            // 
            // contextMenuStripDataFields
            // 
            this.contextMenuStripDataFields.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unbindToolStripMenuItem});
            this.contextMenuStripDataFields.Name = "contextMenuStrip1";
            this.contextMenuStripDataFields.Size = new System.Drawing.Size(114, 26);
            this.contextMenuStripDataFields.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDataFields_Opening);
            // 
            // unbindToolStripMenuItem
            // 
            this.unbindToolStripMenuItem.Image = global::SelriVex.Dialogs.Properties.Resources.link_break;
            this.unbindToolStripMenuItem.Name = "unbindToolStripMenuItem";
            this.unbindToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.unbindToolStripMenuItem.Text = "Unbind";
            this.unbindToolStripMenuItem.Click += new System.EventHandler(this.unbindToolStripMenuItem_Click);
            // 
            // panelDataFieldsHeader
            // 
            this.panelDataFieldsHeader.BackColor = System.Drawing.Color.SteelBlue;
            this.panelDataFieldsHeader.Controls.Add(this.labelDataBinding);
            this.panelDataFieldsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDataFieldsHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panelDataFieldsHeader.ForeColor = System.Drawing.Color.White;
            this.panelDataFieldsHeader.Location = new System.Drawing.Point(0, 0);
            this.panelDataFieldsHeader.Name = "panelDataFieldsHeader";
            this.panelDataFieldsHeader.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelDataFieldsHeader.Size = new System.Drawing.Size(219, 24);
            this.panelDataFieldsHeader.TabIndex = 0;
            // 
            // labelDataBinding
            // 
            this.labelDataBinding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDataBinding.Location = new System.Drawing.Point(4, 0);
            this.labelDataBinding.Name = "labelDataBinding";
            this.labelDataBinding.Size = new System.Drawing.Size(215, 24);
            this.labelDataBinding.TabIndex = 0;
            this.labelDataBinding.Text = "Data binding";
            this.labelDataBinding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dataGridViewData
            // 
            this.dataGridViewData.AllowDrop = true;
            this.dataGridViewData.AllowUserToAddRows = false;
            this.dataGridViewData.AllowUserToDeleteRows = false;
            this.dataGridViewData.AllowUserToResizeColumns = false;
            this.dataGridViewData.AllowUserToResizeRows = false;
            this.dataGridViewData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewData.BackgroundColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.dataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewData.Location = new System.Drawing.Point(0, 24);
            this.dataGridViewData.MultiSelect = false;
            this.dataGridViewData.Name = "dataGridViewData";
            this.dataGridViewData.ReadOnly = true;
            this.dataGridViewData.RowHeadersVisible = false;
            this.dataGridViewData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewData.Size = new System.Drawing.Size(435, 289);
            this.dataGridViewData.TabIndex = 2;
            this.dataGridViewData.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewData_DragDrop);
            this.dataGridViewData.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewData_DragOver);
            this.dataGridViewData.DragLeave += new System.EventHandler(this.dataGridViewData_DragLeave);
            // 
            // panelDataHeader
            // 
            this.panelDataHeader.BackColor = System.Drawing.Color.SteelBlue;
            this.panelDataHeader.Controls.Add(this.labelData);
            this.panelDataHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDataHeader.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.panelDataHeader.ForeColor = System.Drawing.Color.White;
            this.panelDataHeader.Location = new System.Drawing.Point(0, 0);
            this.panelDataHeader.Name = "panelDataHeader";
            this.panelDataHeader.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.panelDataHeader.Size = new System.Drawing.Size(435, 24);
            this.panelDataHeader.TabIndex = 1;
            // 
            // labelData
            // 
            this.labelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelData.Location = new System.Drawing.Point(4, 0);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(431, 24);
            this.labelData.TabIndex = 1;
            this.labelData.Text = "Data";
            this.labelData.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ImportCSVDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.ClientSize = new System.Drawing.Size(658, 410);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panelHeader);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportCSVDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SelriVex";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ImportCSVDialog_FormClosing);
            this.Load += new System.EventHandler(this.ImportCSVDialog_Load);
            this.panelHeader.ResumeLayout(false);
            this.panelMenu.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelQuickHelp.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStripDataFields.ResumeLayout(false);
            this.panelDataFieldsHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewData)).EndInit();
            this.panelDataHeader.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsDataHeader = "Data ({0} - {1} lines)";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsData = "Data";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsNoData = "There are no data for import.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsDataImport = "Data import";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsImportFailedWithMessage = "Import failed with message";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsRequiredFieldNotBound = "Required field not bound.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsDataBindingNotFound = "Data binding not defined.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsCannotParseAllLines = "Cannot parse all lines.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsAffectedCellsHiglighted = "Affected cells highlighted.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsLinesSuccessfullyImported = "{0} lines successfully imported.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsInvalidCardID = "Invalid card ID found.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsHintButtonOpenFile = "Select file with data for import.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsHintButtonSettings = "Open import settings dialog.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsHintButtonImport = "Import data.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsHintButtonHelp = "Open help file.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsRootFolderNotFound = "Root folder not found.";
        [RALLARIO.Winform.Translations.TranslatableAttribute()]
        private static string rsRecord = "Record {0} from {1}...";

        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelDataFieldsHeader;
        private System.Windows.Forms.Panel panelDataHeader;
        private System.Windows.Forms.ListView listViewDataFields;
        private System.Windows.Forms.ColumnHeader columnHeaderDataField;
        private System.Windows.Forms.ColumnHeader columnHeaderBoundColumn;
        private System.Windows.Forms.DataGridView dataGridViewData;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelQuickHelp;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonImportSettings;
        private System.Windows.Forms.Button buttonOpenFile;
        private System.Windows.Forms.Button buttonTranslate;
        private System.Windows.Forms.Label labelDataBinding;
        private System.Windows.Forms.Label labelData;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDataFields;
        private System.Windows.Forms.ToolStripMenuItem unbindToolStripMenuItem;
        private System.Windows.Forms.Label labelButtonsHint;
        private VallaFen.Database.IDDatabase _database;
        private RALLARIO.Winform.Utils.ImportManager _im = new RALLARIO.Winform.Utils.ImportManager();
        private string _lastFileName = string.Empty;
        private string _currentFileName = string.Empty;
        private int _lastIndex = -1;
        private ProgressDialog _progressDialog;
        private System.Collections.Generic.List<RALLARIO.Winform.Utils.ImportManager.CellImportInfo> _importErrors = new System.Collections.Generic.List<RALLARIO.Winform.Utils.ImportManager.CellImportInfo>();
    }
}
