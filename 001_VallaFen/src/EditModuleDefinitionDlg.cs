/*
 * Modal dialog that edits a module definition: its address, its name, and the description, alert
 * level and alert text of each system event. Edit copies the events into a DataTable bound to the
 * grid. After OK it writes back the address, the name and each table row, every row going to the
 * event at the same index; Cancel changes nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Utils;

namespace VallaFen
{
	/// <summary>
	/// Edits a module: its address (only where the caller allows it), its name, and the
	/// description, alert level and alert text of each of its system events.
	/// </summary>
	public class EditModuleDefinitionDlg : Form, ITranslatable
	{
		private Label label1;
		private Label label2;
		private NumericUpDown numericUpDownAddress;
		private TextBox textBoxName;
		private DataGridView dataGridViewEvents;
		private Button OKBtn;
		private Button CancelBtn;

		public EditModuleDefinitionDlg()
		{
			InitializeComponent();
			LoadStrings();
		}

		public static bool Edit(IDModuleDefinition module, bool addressEditable)
		{
			EditModuleDefinitionDlg dlg = new EditModuleDefinitionDlg();
			dlg.numericUpDownAddress.Value = module.HWAddress;
			dlg.numericUpDownAddress.Enabled = addressEditable;
			dlg.textBoxName.Text = module.Text;
			DataTable events = new DataTable("Events");
			// EventID is shown but read-only, so only the three other columns can be edited.
			events.Columns.Add("EventID", typeof(int)).ReadOnly = true;
			events.Columns.Add("Description", typeof(string));
			events.Columns.Add("AlertLevel", typeof(int));
			events.Columns.Add("Alert", typeof(string));
			if (module.SystemEvents != null)
			{
				foreach (IDSystemEvent se in module.SystemEvents)
					events.Rows.Add(se.EventID, se.Description, se.AlertLevel, se.Alert);
			}
			dlg.dataGridViewEvents.DataSource = events;
			if (dlg.ShowDialog() != DialogResult.OK)
				return false;
			module.HWAddress = (int)dlg.numericUpDownAddress.Value;
			module.Text = dlg.textBoxName.Text;
			// Rows keep the order of the module's events.
			for (int i = 0; i < events.Rows.Count; i++)
			{
				// Row i maps to SystemEvents[i]. The grid allows neither adding nor deleting rows,
				// so the row count stays equal to the event count. With no SystemEvents the table
				// is empty and this loop never runs.
				IDSystemEvent se = module.SystemEvents[i];
				se.Description = events.Rows[i]["Description"] as string ?? string.Empty;
				// A cleared cell holds DBNull, which fails the pattern and becomes level 0; the
				// two string columns likewise turn DBNull into empty text.
				se.AlertLevel = events.Rows[i]["AlertLevel"] is int level ? level : 0;
				se.Alert = events.Rows[i]["Alert"] as string ?? string.Empty;
			}
			return true;
		}

		private void InitializeComponent()
		{
			label1 = new Label();
			label2 = new Label();
			numericUpDownAddress = new NumericUpDown();
			textBoxName = new TextBox();
			dataGridViewEvents = new DataGridView();
			OKBtn = new Button();
			CancelBtn = new Button();
			((System.ComponentModel.ISupportInitialize)numericUpDownAddress).BeginInit();
			((System.ComponentModel.ISupportInitialize)dataGridViewEvents).BeginInit();
			SuspendLayout();
			label1.Location = new Point(12, 15);
			label1.Name = "label1";
			label1.Size = new Size(120, 23);
			label1.Text = "Adresa modulu:";
			numericUpDownAddress.Location = new Point(140, 13);
			numericUpDownAddress.Maximum = 255;
			numericUpDownAddress.Name = "numericUpDownAddress";
			numericUpDownAddress.Size = new Size(80, 25);
			numericUpDownAddress.TabIndex = 0;
			label2.Location = new Point(12, 50);
			label2.Name = "label2";
			label2.Size = new Size(120, 23);
			label2.Text = "Název:";
			textBoxName.Location = new Point(140, 47);
			textBoxName.Name = "textBoxName";
			textBoxName.Size = new Size(400, 25);
			textBoxName.TabIndex = 1;
			dataGridViewEvents.AllowUserToAddRows = false;
			dataGridViewEvents.AllowUserToDeleteRows = false;
			dataGridViewEvents.Location = new Point(12, 85);
			dataGridViewEvents.Name = "dataGridViewEvents";
			dataGridViewEvents.RowHeadersVisible = false;
			dataGridViewEvents.Size = new Size(528, 300);
			dataGridViewEvents.TabIndex = 2;
			OKBtn.DialogResult = DialogResult.OK;
			OKBtn.FlatStyle = FlatStyle.System;
			OKBtn.Location = new Point(349, 395);
			OKBtn.Name = "OKBtn";
			OKBtn.Size = new Size(93, 34);
			OKBtn.TabIndex = 3;
			OKBtn.Text = "OK";
			CancelBtn.DialogResult = DialogResult.Cancel;
			CancelBtn.FlatStyle = FlatStyle.System;
			CancelBtn.Location = new Point(447, 395);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.Size = new Size(93, 34);
			CancelBtn.TabIndex = 4;
			CancelBtn.Text = "Storno";
			AcceptButton = OKBtn;
			CancelButton = CancelBtn;
			BackColor = Color.FromArgb(215, 228, 242);
			ClientSize = new Size(552, 441);
			Controls.AddRange(new Control[] { label1, numericUpDownAddress, label2, textBoxName, dataGridViewEvents, OKBtn, CancelBtn });
			Font = new Font("Segoe UI", 9.75f);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EditModuleDefinitionDlg";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Vlastnosti modulu";
			((System.ComponentModel.ISupportInitialize)numericUpDownAddress).EndInit();
			((System.ComponentModel.ISupportInitialize)dataGridViewEvents).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		public System.Collections.Specialized.NameValueCollection GetNames()
		{
			System.Collections.Specialized.NameValueCollection names = TranslationManager.GetNames(this);
			names.Remove(OKBtn.Name);
			names.Remove(CancelBtn.Name);
			return names;
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this, this);
			OKBtn.Text = DiaText.Dictionary[DiaText.OK];
			CancelBtn.Text = DiaText.Dictionary[DiaText.STORNO];
		}
	}
}
