/*
 * Names the four corners of a box, listed clockwise from top-left.
 */
namespace VallaFen.AccessGroupsGrid
{
	#region enum BoxPosition

	public enum BoxPosition
	{
		TopLeft,
		TopRight,
		BottomRight,
		BottomLeft,
	}
	#endregion // enum BoxPosition
}
