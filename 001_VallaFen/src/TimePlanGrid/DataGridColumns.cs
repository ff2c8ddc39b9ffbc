/*
 * Grid columns for the time plan editor. The hour-and-minute column remembers the cell last opened
 * for editing, so its step methods can change the time in that cell.
 */
using System.Drawing;
using System.Windows.Forms;
using VallaFen.Core;

namespace VallaFen.TimePlanGrid
{
	public class DataGridDayNameColumn : DataGridTextBoxColumn
	{
	}

	/// <summary>
	/// Column of "HH:mm" times; the keys of TimePlanGrid move the current cell's time by an hour
	/// or a minute, round the clock.
	/// </summary>
	public class DataGridMinHourColumn : DataGridTextBoxColumn
	{
		private CurrencyManager _source;
		private int _rowNum;

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string displayText, bool cellIsVisible)
		{
			_source = source;
			_rowNum = rowNum;
			base.Edit(source, rowNum, bounds, readOnly, displayText, cellIsVisible);
		}

		public void HideEditor()
		{
			HideEditBox();
		}

		public void AddHour()
		{
			Shift(60);
		}

		public void SubtractHour()
		{
			Shift(-60);
		}

		public void AddMinute()
		{
			Shift(1);
		}

		public void SubtractMinute()
		{
			Shift(-1);
		}

		private void Shift(int minutes)
		{
			// Before any Edit there is no cell to change, so the step does nothing.
			if (_source == null)
				return;
			IDTimePlan.IDTimePlanTime time = new IDTimePlan.IDTimePlanTime();
			time.Text = (string)GetColumnValueAtRow(_source, _rowNum);
			// The result wraps within a day of 1440 minutes. For example, 23:30 plus 60 gives
			// 1470, which becomes 30, or 00:30. Likewise, 00:00 minus 1 gives -1, plus 1440 gives
			// 1439, or 23:59.
			int total = ((time.Hour * 60 + time.Minute + minutes) % 1440 + 1440) % 1440;
			time.Hour = (byte)(total / 60);
			time.Minute = (byte)(total % 60);
			SetColumnValueAtRow(_source, _rowNum, time.Text);
			// Also updates the open edit box, so it shows the new time.
			TextBox.Text = time.Text;
			Invalidate();
		}
	}
}
