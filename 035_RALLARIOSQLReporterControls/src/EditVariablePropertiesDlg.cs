/*
 * Shows a Variable in a property grid so the user can edit it in a modal dialog. Edit hands the
 * grid a clone and copies it back onto the original only when the dialog returns OK, so Cancel
 * leaves the original untouched. Captions come from TranslationManager when the dialog is built,
 * and DiaText supplies the OK and Cancel texts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using RALLARIO.Winform.Configuration;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;
using SelriVex.Dialogs;

namespace RALLARIO.SQLReporter.Controls
{
    public class EditVariablePropertiesDlg : Form, ITranslatable
    {
        private IContainer components;
        private PropertyGrid propertyGridVariable;
        private Button CancelBtn;
        private Button OKBtn;
        private Panel panelContentContainer;
        private Panel panelDialogButtonsContainer;
        private Panel panel3;

        /// <summary>
        /// Casts the grid's selected object back to Variable, so the grid must hold a Variable or
        /// the getter throws.
        /// </summary>
        public Variable Variable
        {
            get
            {
                return (Variable)propertyGridVariable.SelectedObject;
            }
            set
            {
                propertyGridVariable.SelectedObject = value;
            }
        }

        #region ITranslatable Members

        /// <summary>
        /// Starts from an empty collection, so a failure shows the error and still returns
        /// something. The two buttons are removed because LoadStrings takes their text from
        /// DiaText.
        /// </summary>
        public NameValueCollection GetNames()
        {
            NameValueCollection nvc = new NameValueCollection();
            try
            {
                nvc = TranslationManager.GetNames(this);
                nvc.Remove(OKBtn.Name);
                nvc.Remove(CancelBtn.Name);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return nvc;
        }

        /// <summary>
        /// Order matters: DiaText runs after TranslationManager and overwrites whatever it set on
        /// OK and Cancel.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            DiaText diaText = new DiaText();
            diaText.LoadStrings();
            OKBtn.Text = DiaText.OK;
            CancelBtn.Text = DiaText.CANCEL;
        }

        #endregion

        public EditVariablePropertiesDlg()
        {
            InitializeComponent();
            LoadStrings();
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            // Load configuration from xml
            ConfigurationXml.GetSection(this, this.Name);
            ConfigurationXml.LoadConfiguration(this);
        }
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            NameValueCollection nvc = new NameValueCollection();
            nvc = ConfigurationXml.AppendConfiguration(nvc, this);
            ConfigurationXml.SetSection(this, this.Name, nvc);
        }

        /// <summary>
        /// Returns false on Cancel, on Esc (CancelButton) and on closing the window. In each of
        /// these cases the clone's edits are discarded.
        /// </summary>
        public static bool Edit(Variable variable)
        {
            EditVariablePropertiesDlg dlg = new EditVariablePropertiesDlg();
            dlg.Variable = (Variable)variable.Clone();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                dlg.Variable.CopyTo(variable);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Alt+T only reaches this handler while the OK button has focus.
        /// </summary>
        private void buttonOK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.T && e.Modifiers == Keys.Alt)
            {
                TranslationManager.Manager.Translate(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the content panel, and an auto-sizing inner panel keeps both buttons
        /// right-aligned in the bottom strip.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditVariablePropertiesDlg));
            this.propertyGridVariable = new PropertyGrid();
            this.CancelBtn = new Button();
            this.OKBtn = new Button();
            this.panelContentContainer = new Panel();
            this.panelDialogButtonsContainer = new Panel();
            this.panel3 = new Panel();
            this.panelContentContainer.SuspendLayout();
            this.panelDialogButtonsContainer.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGridVariable
            // 
            this.propertyGridVariable.Dock = DockStyle.Fill;
            this.propertyGridVariable.HelpVisible = false;
            this.propertyGridVariable.LineColor = SystemColors.ControlDark;
            this.propertyGridVariable.Location = new Point(0, 0);
            this.propertyGridVariable.Name = "propertyGridVariable";
            this.propertyGridVariable.Size = new Size(532, 436);
            this.propertyGridVariable.TabIndex = 0;
            this.propertyGridVariable.ToolbarVisible = false;
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.FlatStyle = FlatStyle.System;
            this.CancelBtn.Location = new Point(97, 0);
            this.CancelBtn.Margin = new Padding(3, 4, 3, 4);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new Size(93, 34);
            this.CancelBtn.TabIndex = 16;
            this.CancelBtn.Text = "Storno";
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = DialogResult.OK;
            this.OKBtn.FlatStyle = FlatStyle.System;
            this.OKBtn.Location = new Point(0, 0);
            this.OKBtn.Margin = new Padding(3, 4, 3, 4);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new Size(93, 34);
            this.OKBtn.TabIndex = 15;
            this.OKBtn.Text = "OK";
            this.OKBtn.KeyDown += new KeyEventHandler(this.buttonOK_KeyDown);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.propertyGridVariable);
            this.panelContentContainer.Dock = DockStyle.Fill;
            this.panelContentContainer.Location = new Point(8, 8);
            this.panelContentContainer.Name = "panelContentContainer";
            this.panelContentContainer.Size = new Size(532, 436);
            this.panelContentContainer.TabIndex = 17;
            // 
            // panelDialogButtonsContainer
            // 
            this.panelDialogButtonsContainer.Controls.Add(this.panel3);
            this.panelDialogButtonsContainer.Dock = DockStyle.Bottom;
            this.panelDialogButtonsContainer.Location = new Point(8, 444);
            this.panelDialogButtonsContainer.Name = "panelDialogButtonsContainer";
            this.panelDialogButtonsContainer.Padding = new Padding(0, 8, 0, 0);
            this.panelDialogButtonsContainer.Size = new Size(532, 43);
            this.panelDialogButtonsContainer.TabIndex = 18;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.OKBtn);
            this.panel3.Controls.Add(this.CancelBtn);
            this.panel3.Dock = DockStyle.Right;
            this.panel3.Location = new Point(339, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(193, 35);
            this.panel3.TabIndex = 0;
            // 
            // EditVariablePropertiesDlg
            // 
            this.AcceptButton = this.OKBtn;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(215, 228, 242);
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new Size(548, 495);
            this.Controls.Add(this.panelContentContainer);
            this.Controls.Add(this.panelDialogButtonsContainer);
            this.Font = new Font("Segoe UI", 9.75F);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditVariablePropertiesDlg";
            this.Padding = new Padding(8);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Variable properties";
            this.panelContentContainer.ResumeLayout(false);
            this.panelDialogButtonsContainer.ResumeLayout(false);
            this.panelDialogButtonsContainer.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
