/*
 * Holds one draw record with ids, a time, a result count, a note, and a Flags integer whose low
 * three bits back the Deleted, IsTemplate and IsExecuted properties. Clone copies every stored
 * value into a new instance through the full constructor.
 */
using System;


namespace VallaFen.Core
{
	public class LtrDraw : SelriVexBaseClass, ICloneable
	{
		public int IdLtrDraw  { get; set; }
		public int Id_LtrTemplate  { get; set; }
		public DateTime DrawTime  { get; set; } = DateTime.Now;
		public int ResultCount  { get; set; }
		public int Id_Operator  { get; set; }
		public int Id_Manager  { get; set; }
		public string Note  { get; set; } = String.Empty;
		/// <summary>
		/// Bit 1 is Deleted, bit 2 IsTemplate and bit 4 IsExecuted; for example, Flags 5 reads as
		/// deleted and executed but not a template. Other bits pass through untouched.
		/// </summary>
		public int Flags  { get; set; }
		public bool Deleted
		{
			get { return (Flags & 1) == 1; }
			set
			{
				if (value != Deleted)
				{
					// The setter ORs in or masks out only this bit, so the other flags keep their
					// values.
					if (value)
						Flags |= 1;
					else
						Flags &= ~1;
				}
			}
		}

		public bool IsTemplate
		{
			get { return (Flags & 2) == 2; }
			set
			{
				if (value != IsTemplate)
				{
					if (value)
						Flags |= 2;
					else
						Flags &= ~2;
				}
			}
		}

		public bool IsExecuted
		{
			get { return (Flags & 4) == 4; }
			set
			{
				if (value != IsExecuted)
				{
					if (value)
						Flags |= 4;
					else
						Flags &= ~4;
				}
			}
		}

		public LtrDraw () { }
		public LtrDraw (int idLtrDraw, int id_LtrTemplate, DateTime drawTime, int resultCount, int id_Operator, 
						int id_Manager, string note, int flags) : this ()
		{
			this.IdLtrDraw = idLtrDraw;
			this.Id_LtrTemplate = id_LtrTemplate;
			this.DrawTime = drawTime;
			this.ResultCount = resultCount;
			this.Id_Operator = id_Operator;
			this.Id_Manager = id_Manager;
			this.Note = note;
			this.Flags = flags;
		}

		public object Clone ()
		{
			return new LtrDraw (this.IdLtrDraw, this.Id_LtrTemplate, this.DrawTime, this.ResultCount, this.Id_Operator,
								this.Id_Manager, this.Note, this.Flags);
		}
	}
}
