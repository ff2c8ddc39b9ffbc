using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using RALLARIO.Winform.Translations;

namespace SelriVex.Designers
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelInfo;
		private SelriVex.CardDesigner.DesignerControl designerControl;
		private System.Windows.Forms.Panel panelDataBinding;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDataBinding;
		private System.Windows.Forms.Label labelParamValue;
		private System.Windows.Forms.Panel panelExecuteQuery;
		private System.Windows.Forms.Button buttonPrevious;
		private System.Windows.Forms.Button buttonNext;
		private System.Windows.Forms.Button buttonExecuteQuery;
		private System.Windows.Forms.TextBox textBoxParamValue;
		private System.Windows.Forms.TextBox textBoxParamName;
		private System.Windows.Forms.Label labelDataBinding;
		private System.Windows.Forms.TextBox textBoxQuery;
		private System.Windows.Forms.Label labelParamName;
		private System.Windows.Forms.Label labelQuery;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.statusStrip = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelInfo = new System.Windows.Forms.ToolStripStatusLabel();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.designerControl = new SelriVex.CardDesigner.DesignerControl();
			this.panelDataBinding = new System.Windows.Forms.Panel();
			this.tableLayoutPanelDataBinding = new System.Windows.Forms.TableLayoutPanel();
			this.labelParamValue = new System.Windows.Forms.Label();
			this.panelExecuteQuery = new System.Windows.Forms.Panel();
			this.buttonPrevious = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.buttonExecuteQuery = new System.Windows.Forms.Button();
			this.textBoxParamValue = new System.Windows.Forms.TextBox();
			this.textBoxParamName = new System.Windows.Forms.TextBox();
			this.labelDataBinding = new System.Windows.Forms.Label();
			this.textBoxQuery = new System.Windows.Forms.TextBox();
			this.labelParamName = new System.Windows.Forms.Label();
			this.labelQuery = new System.Windows.Forms.Label();
			this.statusStrip.SuspendLayout();
			this.panelDataBinding.SuspendLayout();
			this.tableLayoutPanelDataBinding.SuspendLayout();
			this.panelExecuteQuery.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// statusStrip
			// 
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelInfo});
			this.statusStrip.Location = new System.Drawing.Point(0, 458);
			this.statusStrip.Name = "statusStrip";
			this.statusStrip.Size = new System.Drawing.Size(735, 22);
			this.statusStrip.TabIndex = 2;
			this.statusStrip.Text = "statusStrip1";
			// 
			// toolStripStatusLabelInfo
			// 
			this.toolStripStatusLabelInfo.Name = "toolStripStatusLabelInfo";
			this.toolStripStatusLabelInfo.Size = new System.Drawing.Size(720, 17);
			this.toolStripStatusLabelInfo.Spring = true;
			this.toolStripStatusLabelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// designerControl
			// 
			this.designerControl.Changed = false;
			this.designerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.designerControl.File = null;
			this.designerControl.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.designerControl.Location = new System.Drawing.Point(0, 0);
			this.designerControl.Name = "designerControl";
			this.designerControl.Size = new System.Drawing.Size(735, 288);
			this.designerControl.TabIndex = 5;
			this.designerControl.FileNameChanged += new System.EventHandler(this.designerControl_FileNameChanged);
			// 
			// panelDataBinding
			// 
			this.panelDataBinding.Controls.Add(this.tableLayoutPanelDataBinding);
			this.panelDataBinding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelDataBinding.Enabled = false;
			this.panelDataBinding.Location = new System.Drawing.Point(0, 288);
			this.panelDataBinding.Name = "panelDataBinding";
			this.panelDataBinding.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.panelDataBinding.Size = new System.Drawing.Size(735, 170);
			this.panelDataBinding.TabIndex = 4;
			// 
			// tableLayoutPanelDataBinding
			// 
			this.tableLayoutPanelDataBinding.ColumnCount = 2;
			this.tableLayoutPanelDataBinding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
			this.tableLayoutPanelDataBinding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelDataBinding.Controls.Add(this.labelParamValue, 0, 3);
			this.tableLayoutPanelDataBinding.Controls.Add(this.panelExecuteQuery, 0, 4);
			this.tableLayoutPanelDataBinding.Controls.Add(this.textBoxParamValue, 1, 3);
			this.tableLayoutPanelDataBinding.Controls.Add(this.textBoxParamName, 1, 2);
			this.tableLayoutPanelDataBinding.Controls.Add(this.labelDataBinding, 0, 0);
			this.tableLayoutPanelDataBinding.Controls.Add(this.textBoxQuery, 1, 1);
			this.tableLayoutPanelDataBinding.Controls.Add(this.labelParamName, 0, 2);
			this.tableLayoutPanelDataBinding.Controls.Add(this.labelQuery, 0, 1);
			this.tableLayoutPanelDataBinding.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelDataBinding.Location = new System.Drawing.Point(0, 4);
			this.tableLayoutPanelDataBinding.Name = "tableLayoutPanelDataBinding";
			this.tableLayoutPanelDataBinding.RowCount = 5;
			this.tableLayoutPanelDataBinding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanelDataBinding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tableLayoutPanelDataBinding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanelDataBinding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this.tableLayoutPanelDataBinding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanelDataBinding.Size = new System.Drawing.Size(735, 166);
			this.tableLayoutPanelDataBinding.TabIndex = 25;
			// 
			// labelParamValue
			// 
			this.labelParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelParamValue.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelParamValue.Location = new System.Drawing.Point(3, 105);
			this.labelParamValue.Name = "labelParamValue";
			this.labelParamValue.Size = new System.Drawing.Size(114, 25);
			this.labelParamValue.TabIndex = 20;
			this.labelParamValue.Text = "Parameter value";
			this.labelParamValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelExecuteQuery
			// 
			this.tableLayoutPanelDataBinding.SetColumnSpan(this.panelExecuteQuery, 2);
			this.panelExecuteQuery.Controls.Add(this.buttonPrevious);
			this.panelExecuteQuery.Controls.Add(this.buttonNext);
			this.panelExecuteQuery.Controls.Add(this.buttonExecuteQuery);
			this.panelExecuteQuery.Location = new System.Drawing.Point(3, 133);
			this.panelExecuteQuery.Name = "panelExecuteQuery";
			this.panelExecuteQuery.Size = new System.Drawing.Size(729, 30);
			this.panelExecuteQuery.TabIndex = 23;
			// 
			// buttonPrevious
			// 
			this.buttonPrevious.Location = new System.Drawing.Point(3, 6);
			this.buttonPrevious.Name = "buttonPrevious";
			this.buttonPrevious.Size = new System.Drawing.Size(23, 23);
			this.buttonPrevious.TabIndex = 19;
			this.buttonPrevious.Text = "<";
			this.buttonPrevious.UseVisualStyleBackColor = true;
			this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Location = new System.Drawing.Point(28, 6);
			this.buttonNext.Name = "buttonNext";
			this.buttonNext.Size = new System.Drawing.Size(23, 23);
			this.buttonNext.TabIndex = 18;
			this.buttonNext.Text = ">";
			this.buttonNext.UseVisualStyleBackColor = true;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// buttonExecuteQuery
			// 
			this.buttonExecuteQuery.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.buttonExecuteQuery.Location = new System.Drawing.Point(61, 6);
			this.buttonExecuteQuery.Name = "buttonExecuteQuery";
			this.buttonExecuteQuery.Size = new System.Drawing.Size(125, 23);
			this.buttonExecuteQuery.TabIndex = 13;
			this.buttonExecuteQuery.Text = "Execute";
			this.buttonExecuteQuery.UseVisualStyleBackColor = true;
			this.buttonExecuteQuery.Click += new System.EventHandler(this.buttonExecuteQuery_Click);
			// 
			// textBoxParamValue
			// 
			this.textBoxParamValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxParamValue.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.textBoxParamValue.Location = new System.Drawing.Point(123, 108);
			this.textBoxParamValue.Name = "textBoxParamValue";
			this.textBoxParamValue.Size = new System.Drawing.Size(609, 23);
			this.textBoxParamValue.TabIndex = 17;
			// 
			// textBoxParamName
			// 
			this.textBoxParamName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxParamName.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.textBoxParamName.Location = new System.Drawing.Point(123, 83);
			this.textBoxParamName.Name = "textBoxParamName";
			this.textBoxParamName.Size = new System.Drawing.Size(609, 23);
			this.textBoxParamName.TabIndex = 15;
			// 
			// labelDataBinding
			// 
			this.tableLayoutPanelDataBinding.SetColumnSpan(this.labelDataBinding, 2);
			this.labelDataBinding.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelDataBinding.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDataBinding.Location = new System.Drawing.Point(3, 0);
			this.labelDataBinding.Name = "labelDataBinding";
			this.labelDataBinding.Size = new System.Drawing.Size(729, 25);
			this.labelDataBinding.TabIndex = 7;
			this.labelDataBinding.Text = "Data binding";
			this.labelDataBinding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxQuery
			// 
			this.textBoxQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxQuery.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.textBoxQuery.Location = new System.Drawing.Point(123, 28);
			this.textBoxQuery.Multiline = true;
			this.textBoxQuery.Name = "textBoxQuery";
			this.textBoxQuery.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxQuery.Size = new System.Drawing.Size(609, 49);
			this.textBoxQuery.TabIndex = 12;
			this.textBoxQuery.TextChanged += new System.EventHandler(this.textBoxQuery_TextChanged);
			// 
			// labelParamName
			// 
			this.labelParamName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelParamName.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelParamName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelParamName.Location = new System.Drawing.Point(3, 80);
			this.labelParamName.Name = "labelParamName";
			this.labelParamName.Size = new System.Drawing.Size(114, 25);
			this.labelParamName.TabIndex = 18;
			this.labelParamName.Text = "Parameter name";
			this.labelParamName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelQuery
			// 
			this.labelQuery.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelQuery.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.labelQuery.Location = new System.Drawing.Point(3, 25);
			this.labelQuery.Name = "labelQuery";
			this.labelQuery.Size = new System.Drawing.Size(114, 55);
			this.labelQuery.TabIndex = 11;
			this.labelQuery.Text = "Query";
			this.labelQuery.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// MainWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(735, 480);
			this.Controls.Add(this.designerControl);
			this.Controls.Add(this.panelDataBinding);
			this.Controls.Add(this.statusStrip);
			this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainWindow";
			this.Text = " APS Administrator Card Designer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
			this.Load += new System.EventHandler(this.MainWindow_Load);
			this.Shown += new System.EventHandler(this.MainWindow_Shown);
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.panelDataBinding.ResumeLayout(false);
			this.tableLayoutPanelDataBinding.ResumeLayout(false);
			this.tableLayoutPanelDataBinding.PerformLayout();
			this.panelExecuteQuery.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
