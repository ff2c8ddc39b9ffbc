namespace RALLARIO.SQLReporter.Controls
{
	/// <summary>
	/// Carries only the sender, with no event arguments.
	/// </summary>
	public delegate void ValuesChangeEventHanlder(object sender);
}
