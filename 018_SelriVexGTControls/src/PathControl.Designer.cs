namespace SelriVex.GT.Controls
{
    partial class PathControl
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
            this.listViewPaths = new System.Windows.Forms.ListView();
            this.columnHeaderPathName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPathAlertTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckPointsCount = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDurationDirect = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDurationReverse = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripPaths = new System.Windows.Forms.ContextMenuStrip();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.listViewCheckpoints = new System.Windows.Forms.ListView();
            this.columnHeaderCheckpointName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckpointTimeDirect = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckpointTotalDirect = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckpointTimreReverse = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCheckpointTotalReverse = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStripCheckpoints = new System.Windows.Forms.ContextMenuStrip();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.upToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel8 = new System.Windows.Forms.Panel();
            this.buttonCheckpointsDown = new System.Windows.Forms.Button();
            this.buttonCheckpointsUp = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuStripPaths.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.contextMenuStripCheckpoints.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewPaths
            // 
            this.listViewPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPathName,
            this.columnHeaderPathAlertTime,
            this.columnHeaderCheckPointsCount,
            this.columnHeaderDurationDirect,
            this.columnHeaderDurationReverse});
            this.listViewPaths.ContextMenuStrip = this.contextMenuStripPaths;
            this.listViewPaths.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPaths.FullRowSelect = true;
            this.listViewPaths.HideSelection = false;
            this.listViewPaths.Location = new System.Drawing.Point(84, 27);
            this.listViewPaths.Name = "listViewPaths";
            this.listViewPaths.Size = new System.Drawing.Size(362, 425);
            this.listViewPaths.TabIndex = 10;
            this.listViewPaths.UseCompatibleStateImageBehavior = false;
            this.listViewPaths.View = System.Windows.Forms.View.Details;
            this.listViewPaths.SelectedIndexChanged += new System.EventHandler(this.listViewPaths_SelectedIndexChanged);
            this.listViewPaths.DoubleClick += new System.EventHandler(this.listViewPaths_DoubleClick);
            this.listViewPaths.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewPaths_KeyDown);
            // 
            // columnHeaderPathName
            // 
            this.columnHeaderPathName.Text = "Název";
            // 
            // columnHeaderPathAlertTime
            // 
            this.columnHeaderPathAlertTime.Text = "Upozornění";
            this.columnHeaderPathAlertTime.Width = 98;
            // 
            // columnHeaderCheckPointsCount
            // 
            this.columnHeaderCheckPointsCount.Text = "Body";
            this.columnHeaderCheckPointsCount.Width = 89;
            // 
            // columnHeaderDurationDirect
            // 
            this.columnHeaderDurationDirect.Text = "Doba - přímo";
            // 
            // columnHeaderDurationReverse
            // 
            this.columnHeaderDurationReverse.Text = "Doba - obráceně";
            // 
            // contextMenuStripPaths
            // 
            this.contextMenuStripPaths.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStripPaths.Name = "contextMenuStrip1";
            this.contextMenuStripPaths.Size = new System.Drawing.Size(148, 70);
            this.contextMenuStripPaths.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPaths_Opening);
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
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewPaths);
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.panel5);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewCheckpoints);
            this.splitContainer1.Panel2.Controls.Add(this.panel8);
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(944, 452);
            this.splitContainer1.SplitterDistance = 446;
            this.splitContainer1.TabIndex = 13;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2);
            this.panel1.Size = new System.Drawing.Size(84, 425);
            this.panel1.TabIndex = 14;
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
            this.buttonNew.Text = "Nová";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.panel5.Size = new System.Drawing.Size(446, 27);
            this.panel5.TabIndex = 13;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.panel6.Controls.Add(this.panel7);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(1, 0, 0, 1);
            this.panel6.Size = new System.Drawing.Size(446, 25);
            this.panel6.TabIndex = 3;
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(1, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(445, 24);
            this.panel7.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.ForeColor = System.Drawing.Color.SlateGray;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(445, 24);
            this.label2.TabIndex = 0;
            this.label2.Text = "Trasy";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listViewCheckpoints
            // 
            this.listViewCheckpoints.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCheckpointName,
            this.columnHeaderCheckpointTimeDirect,
            this.columnHeaderCheckpointTotalDirect,
            this.columnHeaderCheckpointTimreReverse,
            this.columnHeaderCheckpointTotalReverse});
            this.listViewCheckpoints.ContextMenuStrip = this.contextMenuStripCheckpoints;
            this.listViewCheckpoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCheckpoints.FullRowSelect = true;
            this.listViewCheckpoints.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCheckpoints.HideSelection = false;
            this.listViewCheckpoints.Location = new System.Drawing.Point(0, 27);
            this.listViewCheckpoints.Name = "listViewCheckpoints";
            this.listViewCheckpoints.Size = new System.Drawing.Size(410, 425);
            this.listViewCheckpoints.TabIndex = 16;
            this.listViewCheckpoints.UseCompatibleStateImageBehavior = false;
            this.listViewCheckpoints.View = System.Windows.Forms.View.Details;
            this.listViewCheckpoints.SelectedIndexChanged += new System.EventHandler(this.listViewCheckpoints_SelectedIndexChanged);
            this.listViewCheckpoints.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewCheckpoints_KeyDown);
            // 
            // columnHeaderCheckpointName
            // 
            this.columnHeaderCheckpointName.Text = "Název";
            this.columnHeaderCheckpointName.Width = 74;
            // 
            // columnHeaderCheckpointTimeDirect
            // 
            this.columnHeaderCheckpointTimeDirect.Text = "Přechod -přímo";
            this.columnHeaderCheckpointTimeDirect.Width = 74;
            // 
            // columnHeaderCheckpointTotalDirect
            // 
            this.columnHeaderCheckpointTotalDirect.Text = "Čas - přímo";
            this.columnHeaderCheckpointTotalDirect.Width = 72;
            // 
            // columnHeaderCheckpointTimreReverse
            // 
            this.columnHeaderCheckpointTimreReverse.Text = "Přechod - obráceně";
            // 
            // columnHeaderCheckpointTotalReverse
            // 
            this.columnHeaderCheckpointTotalReverse.Text = "Čas - obráceně";
            // 
            // contextMenuStripCheckpoints
            // 
            this.contextMenuStripCheckpoints.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.toolStripMenuItem1,
            this.upToolStripMenuItem,
            this.downToolStripMenuItem});
            this.contextMenuStripCheckpoints.Name = "contextMenuStrip1";
            this.contextMenuStripCheckpoints.Size = new System.Drawing.Size(171, 98);
            this.contextMenuStripCheckpoints.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripCheckpoints_Opening);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.ShortcutKeyDisplayString = "Insert";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.addToolStripMenuItem.Text = "Add...";
            this.addToolStripMenuItem.Click += new System.EventHandler(this.button4_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.ShortcutKeyDisplayString = "Delete";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.removeToolStripMenuItem.Text = "Delete";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.button1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(167, 6);
            // 
            // upToolStripMenuItem
            // 
            this.upToolStripMenuItem.Name = "upToolStripMenuItem";
            this.upToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Up";
            this.upToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.upToolStripMenuItem.Text = "Up";
            this.upToolStripMenuItem.Click += new System.EventHandler(this.buttonCheckpointsUp_Click);
            // 
            // downToolStripMenuItem
            // 
            this.downToolStripMenuItem.Name = "downToolStripMenuItem";
            this.downToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Down";
            this.downToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.downToolStripMenuItem.Text = "Down";
            this.downToolStripMenuItem.Click += new System.EventHandler(this.buttonCheckpointsDown_Click);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.panel8.Controls.Add(this.buttonCheckpointsDown);
            this.panel8.Controls.Add(this.buttonCheckpointsUp);
            this.panel8.Controls.Add(this.panel9);
            this.panel8.Controls.Add(this.button1);
            this.panel8.Controls.Add(this.button4);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel8.Location = new System.Drawing.Point(410, 27);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new System.Windows.Forms.Padding(2);
            this.panel8.Size = new System.Drawing.Size(84, 425);
            this.panel8.TabIndex = 15;
            // 
            // buttonCheckpointsDown
            // 
            this.buttonCheckpointsDown.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonCheckpointsDown.Enabled = false;
            this.buttonCheckpointsDown.Location = new System.Drawing.Point(2, 131);
            this.buttonCheckpointsDown.Name = "buttonCheckpointsDown";
            this.buttonCheckpointsDown.Size = new System.Drawing.Size(80, 39);
            this.buttonCheckpointsDown.TabIndex = 10;
            this.buttonCheckpointsDown.Text = "Dolů";
            this.buttonCheckpointsDown.UseVisualStyleBackColor = true;
            this.buttonCheckpointsDown.Click += new System.EventHandler(this.buttonCheckpointsDown_Click);
            // 
            // buttonCheckpointsUp
            // 
            this.buttonCheckpointsUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonCheckpointsUp.Enabled = false;
            this.buttonCheckpointsUp.Location = new System.Drawing.Point(2, 92);
            this.buttonCheckpointsUp.Name = "buttonCheckpointsUp";
            this.buttonCheckpointsUp.Size = new System.Drawing.Size(80, 39);
            this.buttonCheckpointsUp.TabIndex = 9;
            this.buttonCheckpointsUp.Text = "Nahoru";
            this.buttonCheckpointsUp.UseVisualStyleBackColor = true;
            this.buttonCheckpointsUp.Click += new System.EventHandler(this.buttonCheckpointsUp_Click);
            // 
            // panel9
            // 
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(2, 80);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(80, 12);
            this.panel9.TabIndex = 8;
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Top;
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(2, 41);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 39);
            this.button1.TabIndex = 7;
            this.button1.Text = "Odebrat";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.Dock = System.Windows.Forms.DockStyle.Top;
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(2, 2);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 39);
            this.button4.TabIndex = 5;
            this.button4.Text = "Přidat";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.panel2.Size = new System.Drawing.Size(494, 27);
            this.panel2.TabIndex = 14;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(215, 228, 242);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(1, 0, 0, 1);
            this.panel3.Size = new System.Drawing.Size(494, 25);
            this.panel3.TabIndex = 3;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(244, 247, 252);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(1, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(493, 24);
            this.panel4.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.ForeColor = System.Drawing.Color.SlateGray;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(493, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kontrolní body";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PathControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PathControl";
            this.Size = new System.Drawing.Size(944, 452);
            this.contextMenuStripPaths.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.contextMenuStripCheckpoints.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listViewPaths;
        private System.Windows.Forms.ColumnHeader columnHeaderPathName;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckPointsCount;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ListView listViewCheckpoints;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointName;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointTimeDirect;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ColumnHeader columnHeaderPathAlertTime;
        private System.Windows.Forms.Button buttonCheckpointsDown;
        private System.Windows.Forms.Button buttonCheckpointsUp;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointTotalDirect;
        private System.Windows.Forms.ColumnHeader columnHeaderDurationDirect;
        private System.Windows.Forms.ColumnHeader columnHeaderDurationReverse;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointTimreReverse;
        private System.Windows.Forms.ColumnHeader columnHeaderCheckpointTotalReverse;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPaths;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripCheckpoints;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem upToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downToolStripMenuItem;
    }
}
