/*
 * Holds a named template with a note, a Flags integer whose bit 1 backs Deleted, and a list of its
 * draws.
 */
using System;
using System.Collections.Generic;


namespace VallaFen.Core
{
	public class LtrTemplate : SelriVexBaseClass
	{
		public int IdLtrTemplate  { get; set; }
		public string Name  { get; set; } = String.Empty;
		public string Note  { get; set; } = String.Empty;
		public int Flags  { get; set; }
		public bool Deleted
		{
			get => (Flags & 1) == 1;
			set
			{
				if (Deleted != value)
				{
					if (value)
						Flags |= 1;
					else
						Flags &= ~1;
				}
			}
		}
		/// <summary>
		/// Starts as an empty list, so it is not null by default; the constructor leaves it empty.
		/// </summary>
		public List<LtrDraw> Draws { get; set; } = new List<LtrDraw> ();

		public LtrTemplate () { }
		public LtrTemplate (int idLtrTemplate, string name, string note, int flags) : this ()
		{
			this.IdLtrTemplate = idLtrTemplate;
			this.Name = name;
			this.Note = note;
			this.Flags = flags;
		}
	}
}
