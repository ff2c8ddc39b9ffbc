namespace VallaFen.Core {


	/// <summary>
	/// Delegate for IDTimePlan Changed
	/// </summary>
	public delegate void IDTimePlanChanged(object sender, IDTimePlan plan);
}
