/*
 * Modal dialog that hosts a TranslationGrid for editing one NameValueCollection of texts. Edit
 * shows the dialog; on OK it returns the grid's Dictionary, whose getter writes the edited values
 * back into that same collection, and on Cancel it returns null. Load restores the grid's two
 * column widths from the dialog's configuration section and applies translations. Closing stores
 * the widths back under GridColumn0 and GridColumn1.
 */
namespace RALLARIO.Winform.Translations
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections.Specialized;

    using RALLARIO.Winform.Configuration;

    public class TranslationDlg : Form, ITranslatable
    {
        private Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;

        TranslationGrid _trans;

        public TranslationDlg(System.Windows.Forms.Form owner) : this()
        {
            Owner = owner;
        }

        public TranslationDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The grid is created with no dictionary, so it stays empty until Trans.Dictionary is
            // set, as Edit does.
            _trans = new TranslationGrid(null);
            _trans.Parent = panel1;
			_trans.Dock = DockStyle.Fill;
            _trans.RowHeadersVisible = false;

			button1.Text = DiaText.OK;
			button2.Text = DiaText.CANCEL;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranslationDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(394, 391);
            this.panel1.TabIndex = 0;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(8, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(93, 34);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Location = new System.Drawing.Point(103, 8);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(93, 34);
            this.button2.TabIndex = 2;
            this.button2.Text = "Storno";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(205, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(205, 49);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 399);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(410, 49);
            this.panel3.TabIndex = 4;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.panel1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.panel4.Size = new System.Drawing.Size(410, 399);
            this.panel4.TabIndex = 5;
            // 
            // TranslationDlg
            // 
            this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (215)))), ((int) (((byte) (228)))), ((int) (((byte) (242)))));
            this.ClientSize = new System.Drawing.Size(410, 448);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(346, 482);
            this.Name = "TranslationDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Translations";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.TranslationDlg_Closing);
            this.Load += new System.EventHandler(this.TranslationDlg_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// On OK the result is the same collection instance that was passed in, now edited. Callers
        /// that need the old values must copy them before calling.
        /// </summary>
        public static NameValueCollection Edit(System.Collections.Specialized.NameValueCollection trnv,string caption, System.Windows.Forms.Form owner)
        {
            RALLARIO.Winform.Translations.TranslationDlg td=new RALLARIO.Winform.Translations.TranslationDlg(owner);
            td.Text=string.Format("[{0}]",caption);
            td.Trans.Dictionary=trnv;
			if (td.ShowDialog()==DialogResult.OK)
			{
				return td.Trans.Dictionary;
			}
			else
			{
				return null;
			}
        }

        public TranslationGrid Trans
        {
            get { return _trans; }
        }


        #region ITranslatable Members

        public NameValueCollection GetNames()
        {
            NameValueCollection nv = TranslationManager.GetNames(this);
            // The form's and buttons' own names are dropped and the grid's entries are added. The
            // dialog therefore exposes its grid texts, while the button captions come from
            // DiaText.
            nv.Remove(this.Name);nv.Remove(button1.Name);nv.Remove(button2.Name);
            nv.Add(TranslationManager.GetGrid(_trans));
            return nv;
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this,this);
            TranslationManager.LoadGrid(_trans,this);
        }

        #endregion

        private void TranslationDlg_Load(object sender, System.EventArgs e)
        {
            NameValueCollection ssp = ConfigurationXml.GetSection(this, this.Name);
            ConfigurationXml.LoadConfiguration(this);

            // grid settins from config file
            try
            {
                // Only columns 0 and 1 exist. Widths of 10 or less are ignored. A value that fails
                // int.Parse lands in the empty catch, leaving that column and any later one at
                // their default widths.
                for (int i = 0; i < 2; i++)
                {
                    if (ssp[string.Format("GridColumn{0}", i)] != null)
                    {
                        int width = int.Parse(ssp[string.Format("GridColumn{0}", i)]);
                        if (width > 10)
                            _trans.TableStyles[0].GridColumnStyles[i].Width = width;
                    }
                }
            }
            catch { }

            LoadStrings();

			// Set again after LoadStrings so the buttons show the DiaText texts, whatever
			// LoadStrings did to them.
			button1.Text = DiaText.OK;
			button2.Text = DiaText.CANCEL;
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        private void TranslationDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NameValueCollection ssp = new NameValueCollection();
            // Widths are written on every close, whether OK or Cancel, so the next Load sees the
            // last layout.
            ssp = ConfigurationXml.AppendConfiguration(ssp, this);
            // grid settings
            for (int i = 0; i < 2; i++)
            {
                ssp.Add(string.Format("GridColumn{0}", i), _trans.TableStyles[0].GridColumnStyles[i].Width.ToString());
            }
            ConfigurationXml.SetSection(this, this.Name, ssp);

        }
    }
}
