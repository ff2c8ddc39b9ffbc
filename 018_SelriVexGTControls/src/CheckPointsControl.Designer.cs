namespace SelriVex.GT.Controls
{
    partial class CheckPointsControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.columnHeaderCheckPointModule = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckBoxSystem = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckpointName = new System.Windows.Forms.ColumnHeader();
            this.listViewCheckpoints = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(228)))), ((int)(((byte)(242)))));
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(84, 465);
            this.panel1.TabIndex = 8;
            // 
            // button3
            // 
            this.button3.Dock = System.Windows.Forms.DockStyle.Top;
            this.button3.Enabled = false;
            this.button3.Location = new System.Drawing.Point(2, 80);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 39);
            this.button3.TabIndex = 7;
            this.button3.Text = "Odstranit";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonEdit.Enabled = false;
            this.buttonEdit.Location = new System.Drawing.Point(2, 41);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(80, 39);
            this.buttonEdit.TabIndex = 6;
            this.buttonEdit.Text = "Upravit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonNew.Location = new System.Drawing.Point(2, 2);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(80, 39);
            this.buttonNew.TabIndex = 5;
            this.buttonNew.Text = "Nový";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // columnHeaderCheckPointModule
            // 
            this.columnHeaderCheckPointModule.Text = "Modul";
            this.columnHeaderCheckPointModule.Width = 146;
            // 
            // columnHeaderCheckBoxSystem
            // 
            this.columnHeaderCheckBoxSystem.Text = "Systém";
            // 
            // columnHeaderCheckpointName
            // 
            this.columnHeaderCheckpointName.Text = "Název";
            // 
            // listViewCheckpoints
            // 
            this.listViewCheckpoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewCheckpoints.ContextMenuStrip = this.contextMenuStrip1;
            this.listViewCheckpoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCheckpoints.FullRowSelect = true;
            this.listViewCheckpoints.HideSelection = false;
            this.listViewCheckpoints.Location = new System.Drawing.Point(84, 0);
            this.listViewCheckpoints.Name = "listViewCheckpoints";
            this.listViewCheckpoints.Size = new System.Drawing.Size(556, 465);
            this.listViewCheckpoints.TabIndex = 11;
            this.listViewCheckpoints.UseCompatibleStateImageBehavior = false;
            this.listViewCheckpoints.View = System.Windows.Forms.View.Details;
            this.listViewCheckpoints.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewCheckpoints_ColumnClick);
            this.listViewCheckpoints.SelectedIndexChanged += new System.EventHandler(this.listViewCheckpoints_SelectedIndexChanged);
            this.listViewCheckpoints.DoubleClick += new System.EventHandler(this.listViewCheckpoints_DoubleClick);
            this.listViewCheckpoints.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCheckpoints_KeyDown);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Název";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Systém";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Modul";
            this.columnHeader3.Width = 146;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(148, 70);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeyDisplayString = "Insert";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.newToolStripMenuItem.Text = "New...";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.ShortcutKeyDisplayString = "Enter";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.editToolStripMenuItem.Text = "Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.ShortcutKeyDisplayString = "Delete";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.button3_Click);
            // 
            // CheckPointsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.listViewCheckpoints);
            this.Controls.Add(this.panel1);
            this.Name = "CheckPointsControl";
            this.Size = new System.Drawing.Size(640, 465);
            this.panel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckPointModule;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckBoxSystem;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointName;
        private System.Windows.Forms.ListView listViewCheckpoints;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    }
}
