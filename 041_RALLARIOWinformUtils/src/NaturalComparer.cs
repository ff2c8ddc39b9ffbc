using System;
using NaturalSort.Extension;

namespace RALLARIO.Winform.Utils
{
	/// <summary>
	/// Compares texts in the current culture, treating digit runs as numbers ("a2" before "a10").
	/// </summary>
	public class NaturalComparer : NaturalSortComparer
	{
		public NaturalComparer() : base(StringComparison.CurrentCulture)
		{
		}
	}
}
