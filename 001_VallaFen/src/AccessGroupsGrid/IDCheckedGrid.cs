/*
 * Callback signatures for user changes to a row's EZS flag or plan number.
 */
namespace VallaFen.AccessGroupsGrid
{
	public delegate void OnEZSChangedByUser(int rowNum, bool ezs);
	public delegate void OnPlanChangedByUser(int rowNum, int planNumber);
}
