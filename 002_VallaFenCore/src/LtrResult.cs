/*
 * Holds one person's result in a draw, keyed by draw and person ids, with a Flags integer whose
 * bit 1 backs Deleted.
 */
using System;


namespace VallaFen.Core
{
	public class LtrResult : SelriVexBaseClass
	{
		public int Id_LtrDraw { get; set; }
		public int Id_Person  { get; set; }
		public int Id_Operator  { get; set; }
		public LtrResults Result  { get; set; }
		/// <summary>
		/// Defaults to DateTime.MinValue when built with the parameterless constructor, unlike
		/// LtrDraw.DrawTime, which defaults to the current time.
		/// </summary>
		public DateTime InsertDateTime  { get; set; } = DateTime.MinValue;
		public string Note  { get; set; } = String.Empty;
		public int Flags  { get; set; }
		public bool Deleted
		{
			get { return (Flags & 1) == 1; }
			set
			{
				if (value != Deleted)
				{
					if (value)
						Flags |= 1;
					else
						Flags &= ~1;
				}
			}
		}

		public LtrResult () { }
		public LtrResult (int id_LtrDraw, int id_Person, int id_Operator, LtrResults result, DateTime insertDateTime, 
						  string note, int flags) : this ()
		{
			this.Id_LtrDraw = id_LtrDraw;
			this.Id_Person = id_Person;
			this.Id_Operator = id_Operator;
			this.Result = result;
			this.InsertDateTime = insertDateTime;
			this.Note = note;
			this.Flags = flags;
		}
	}
}
