using System;
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;

namespace VallaFen.AccessGroupsGrid
{
	/// <summary>
	/// Column of one reader module. A cell holds a group's rights byte for the reader: the low 7
	/// bits are the time plan number (0 no access, 127 always), bit 0x80 a flag. The editor is a
	/// label under the current cell that names its time plan.
	/// </summary>
	public class DataGridAccessColumn : DataGridTextBoxColumn
	{
		private IDTimePlanCollection _timePlans;
		private bool _editorVisible;
		private Label _editor = new Label();
		private CurrencyManager _source;
		private int _rowNum;

		public DataGridAccessColumn(IDTimePlanCollection timePlans, IDModuleDefinition module)
		{
			_timePlans = timePlans;
			// The table names its reader columns by address.
			MappingName = module.HWAddress.ToString();
			HeaderText = module.HWAddress.ToString();
			_editor.AutoSize = true;
			_editor.BorderStyle = BorderStyle.FixedSingle;
			_editor.BackColor = SystemColors.Info;
			_editor.Visible = false;
		}

		public IDTimePlanCollection TimePlans
		{
			get { return _timePlans; }
			set { _timePlans = value; Invalidate(); }
		}

		public bool EditorVisible
		{
			get { return _editorVisible; }
			set { _editorVisible = value; _editor.Visible = value && _source != null; }
		}

		public void RefreshEditor(int rowNum)
		{
			_rowNum = rowNum;
			_editor.Text = PlanText(Convert.ToInt32(GetColumnValueAtRow(_source, rowNum)));
			Invalidate();
		}

		// The grid changes the collection it shares with this column; the column only redraws.
		public void RemoveTimePlan(IDTimePlan plan)
		{
			ChangeTimePlan(plan);
		}

		public void ChangeTimePlan(IDTimePlan plan)
		{
			if (_source != null)
				RefreshEditor(_rowNum);
			else
				Invalidate();
		}

		private string PlanText(int rights)
		{
			int number = rights & 0x7f;
			if (number == 0)
				return string.Empty;
			if (number == 127)
				return AccessGrid.rsAlways;
			IDTimePlan plan = _timePlans.ContainsPlanNumber(number);
			return plan != null ? plan.Text : number.ToString();
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			_source = source;
			if (_editor.Parent == null)
				DataGridTableStyle.DataGrid.Controls.Add(_editor);
			_editor.Location = new Point(bounds.Left, bounds.Bottom);
			RefreshEditor(rowNum);
			_editor.Visible = _editorVisible && cellIsVisible;
			_editor.BringToFront();
		}

		protected override void ConcedeFocus()
		{
			_editor.Visible = false;
			base.ConcedeFocus();
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			int rights = Convert.ToInt32(GetColumnValueAtRow(source, rowNum));
			int number = rights & 0x7f;
			if ((rights & 0x80) == 0x80)
				backBrush = Brushes.LightSkyBlue;
			PaintText(g, bounds, number == 0 ? string.Empty : number == 127 ? "A" : number.ToString(), backBrush, foreBrush, alignToRight);
		}
	}

	public class DataGridGroupNumberColumn : DataGridTextBoxColumn
	{
		public void HideEditor()
		{
			HideEditBox();
		}
	}

	public class DataGridGroupNameColumn : DataGridTextBoxColumn
	{
	}

	public class DataGridGroupEZSCodeColumn : DataGridTextBoxColumn
	{
		public void HideEditor()
		{
			HideEditBox();
		}
	}
}
