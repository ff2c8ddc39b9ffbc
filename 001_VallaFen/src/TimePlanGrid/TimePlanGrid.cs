/*
 * Shows a time plan as a grid of eight rows, one per weekday from Monday to Sunday plus a holiday
 * row, each with four time columns. The constructor builds one table style whose mapping names
 * must match the DataTable that the TimePlan setter creates. Assigning TimePlan rebuilds that
 * table from the plan and shows or hides the grid. In time columns, numeric keypad plus and minus
 * step the hour or minute of the current cell, and mouse clicks outside data rows are dropped.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using VallaFen.Core;
using VallaFen.Utils;

namespace VallaFen.TimePlanGrid
{
	public class TimePlanGrid : System.Windows.Forms.DataGrid
	{
		private IDTimePlan _timePlan;
		/// <summary>
		/// Label for the eighth row, used in the day-name column in place of a weekday name.
		/// </summary>
		[TranslatableAttribute]public static string rsHoliday="svátek";


		public TimePlanGrid()
		{
			CaptionVisible=false;
			AllowSorting=false;
			FlatMode=false;
			// The grid is read-only, but the key presses handled in OnKeyDown still reach the time
			// columns through their step methods.
			ReadOnly=true;
			AllowNavigation=false;
			BorderStyle=BorderStyle.Fixed3D;

			System.Windows.Forms.DataGridTableStyle cs=new System.Windows.Forms.DataGridTableStyle();
			// Row height is the default font height plus 9 pixels, so a 13-pixel font gives
			// 22-pixel rows.
			cs.PreferredRowHeight=System.Windows.Forms.Control.DefaultFont.Height+9;
			cs.AllowSorting=false;
			// This must equal the DataTable name "Plan" set in the TimePlan setter, or DataGrid
			// will not apply this style or its custom columns.
			cs.MappingName="Plan";
			cs.RowHeadersVisible=false;

			// The first column uses a day-name style, and the next four use DataGridMinHourColumn
			// mapped to OD1, DO1, OD2 and DO2.
			DataGridTextBoxColumn col0=new DataGridDayNameColumn();
			col0.HeaderText="Den";
			col0.MappingName="Den";
			col0.Width=78;
			cs.GridColumnStyles.Add(col0);

			DataGridTextBoxColumn col1=new DataGridMinHourColumn();
			col1.HeaderText="od";
			col1.MappingName="OD1";
			col1.Width=78;
			cs.GridColumnStyles.Add(col1);

			DataGridTextBoxColumn col2=new DataGridMinHourColumn();
			col2.HeaderText="do";
			col2.MappingName="DO1";
			col2.Width=78;
			cs.GridColumnStyles.Add(col2);

			DataGridTextBoxColumn col3=new DataGridMinHourColumn();
			col3.HeaderText="od";
			col3.MappingName="OD2";
			col3.Width=78;
			cs.GridColumnStyles.Add(col3);

			DataGridTextBoxColumn col4=new DataGridMinHourColumn();
			col4.HeaderText="do";
			col4.MappingName="DO2";
			col4.Width=78;
			cs.GridColumnStyles.Add(col4);

			// The rest of the class reaches this style as TableStyles[0], so it must stay the
			// first style added.
			TableStyles.Add(cs);
		}

		public IDTimePlan TimePlan
		{
			get{return _timePlan;}
			set
			{
				_timePlan=value;
				int i;
				for(i=0; i<TableStyles[0].GridColumnStyles.Count;i++)
				{
					// Closes any editor still open in a time column before the table underneath is
					// replaced.
					if(TableStyles[0].GridColumnStyles[i] is DataGridMinHourColumn) (TableStyles[0].GridColumnStyles[i] as DataGridMinHourColumn).HideEditor();
				}
				// A null plan hides the grid and leaves the previous DataSource bound.
				if(_timePlan==null)
				{
					this.Visible=false;
					return;
				}

				DataTable dt=new DataTable("Plan");
				dt.Columns.Add("Den",typeof(string));
				dt.Columns.Add("OD1",typeof(string));
				dt.Columns.Add("DO1",typeof(string));
				dt.Columns.Add("OD2",typeof(string));
				dt.Columns.Add("DO2",typeof(string));

				// d runs from 0 to 7, giving Monday through Sunday and then the holiday row.
				for(int d=0; d<8; d++)
				{
					string[] row=new string[5];
					int x;
					switch(d)
					{
						case 0:
							// DayNames puts Sunday at index 0, so Monday is index 1 here and
							// Sunday's row at d=6 uses index 0.
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[1];
							// A day's entries 0 to 3 fill OD1, DO1, OD2 and DO2 in that order, so
							// each day must supply at least four entries.
							for(x=0;x<4;x++) row[x+1]=_timePlan.Monday[x].Text;
						break;
						case 1:
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[2];
							for(x=0;x<4;x++) row[x+1]=_timePlan.Tuesday[x].Text;
						break;
						case 2:
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[3];
							for(x=0;x<4;x++) row[x+1]=_timePlan.Wednesday[x].Text;
						break;
						case 3:
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[4];
							for(x=0;x<4;x++) row[x+1]=_timePlan.Thursday[x].Text;
						break;
						case 4:
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[5];
							for(x=0;x<4;x++) row[x+1]=_timePlan.Friday[x].Text;
						break;
						case 5:
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[6];
							for(x=0;x<4;x++) row[x+1]=_timePlan.Saturday[x].Text;
						break;
						case 6:
							row[0]=DateTimeFormatInfo.CurrentInfo.DayNames[0];
							for(x=0;x<4;x++) row[x+1]=_timePlan.Sunday[x].Text;
						break;
						case 7:
							row[0]=rsHoliday;
							for(x=0;x<4;x++) row[x+1]=_timePlan.Holiday[x].Text;
						break;
					}
					dt.Rows.Add(row);
					DataSource=dt;
				}

				// Makes the grid visible again in case an earlier null plan hid it.
				this.Visible=true;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// hti.Row is -1 when the click is not over a data row, such as on a header or on empty
			// space, and the base grid never sees such clicks.
			HitTestInfo hti=HitTest(new Point(e.X, e.Y));
			if(hti.Row==-1) return;
			base.OnMouseDown(e);
		}

		protected override void OnKeyDown(KeyEventArgs ke)
		{
			// With no bound DataTable, for example before any plan is set, keys go straight to the
			// base handler.
			DataTable dt=this.DataSource as DataTable;
			if(dt==null)
			{
				base.OnKeyDown (ke);
				return;
			}
			string mappName=this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber].MappingName;
			object value=dt.Rows[this.CurrentCell.RowNumber][mappName];

			// In a time column, plain plus steps the hour and Shift+plus steps the minute, and
			// minus does the same downward; other keys in these columns are not passed to the base
			// handler.
			if(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] is DataGridMinHourColumn)
			{
				if(ke.KeyCode==Keys.Add && ke.Modifiers==0)
				{
					(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] as DataGridMinHourColumn).AddHour();
				}
				else if(ke.KeyCode==Keys.Add && ke.Modifiers==Keys.Shift)
				{
					(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] as DataGridMinHourColumn).AddMinute();
				}
				else if(ke.KeyCode==Keys.Subtract && ke.Modifiers==0)
				{
					(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] as DataGridMinHourColumn).SubtractHour();
				}
				else if(ke.KeyCode==Keys.Subtract && ke.Modifiers==Keys.Shift)
				{
					(this.TableStyles[0].GridColumnStyles[this.CurrentCell.ColumnNumber] as DataGridMinHourColumn).SubtractMinute();
				}
			}
			else
			{
				// Columns that are not time columns keep the default DataGrid key behaviour.
				base.OnKeyDown (ke);
			}
		}

		/// <summary>
		/// Applies a flat, borderless look, a light bluish background and a 9.75-point Segoe UI
		/// font, with the changes made between BeginInit/EndInit and SuspendLayout/ResumeLayout.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(244)), ((System.Byte)(247)), ((System.Byte)(252)));
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.FlatMode = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
