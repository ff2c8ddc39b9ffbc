namespace SelriVex.GT.Controls
{
    partial class DistanceControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.button3 = new System.Windows.Forms.Button();
            this.listViewDistances = new System.Windows.Forms.ListView();
            this.columnHeaderCheckpointFrom = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckpointTo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTolerance = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            // listViewDistances
            // 
            this.listViewDistances.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCheckpointFrom,
            this.columnHeaderCheckpointTo,
            this.columnHeaderTime,
            this.columnHeaderTolerance,
            this.columnHeaderDescription});
            this.listViewDistances.ContextMenuStrip = this.contextMenuStrip1;
            this.listViewDistances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewDistances.FullRowSelect = true;
            this.listViewDistances.HideSelection = false;
            this.listViewDistances.Location = new System.Drawing.Point(84, 0);
            this.listViewDistances.Name = "listViewDistances";
            this.listViewDistances.Size = new System.Drawing.Size(636, 544);
            this.listViewDistances.TabIndex = 10;
            this.listViewDistances.UseCompatibleStateImageBehavior = false;
            this.listViewDistances.View = System.Windows.Forms.View.Details;
            this.listViewDistances.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDistances_ColumnClick);
            this.listViewDistances.SelectedIndexChanged += new System.EventHandler(this.listViewDistances_SelectedIndexChanged);
            this.listViewDistances.DoubleClick += new System.EventHandler(this.listViewDistances_DoubleClick);
            this.listViewDistances.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewDistances_KeyDown);
            // 
            // columnHeaderCheckpointFrom
            // 
            this.columnHeaderCheckpointFrom.Text = "Z bodu";
            // 
            // columnHeaderCheckpointTo
            // 
            this.columnHeaderCheckpointTo.Text = "Do bodu";
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.Text = "Čas";
            this.columnHeaderTime.Width = 90;
            // 
            // columnHeaderTolerance
            // 
            this.columnHeaderTolerance.Text = "Tolerance";
            this.columnHeaderTolerance.Width = 114;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "Popis";
            this.columnHeaderDescription.Width = 118;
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
            this.panel1.Size = new System.Drawing.Size(84, 544);
            this.panel1.TabIndex = 12;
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
            // DistanceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.listViewDistances);
            this.Controls.Add(this.panel1);
            this.Name = "DistanceControl";
            this.Size = new System.Drawing.Size(720, 544);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ListView listViewDistances;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointFrom;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointTo;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ColumnHeader columnHeaderTolerance;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    }
}
