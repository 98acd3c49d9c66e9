namespace dradevex.gui
{
	/// <summary>
	/// The outcome of a place search: the chosen place, null when none was chosen.
	/// </summary>
	public class AreaAndCenter
	{
		public INamedLocation CenterLocation { get; set; }
	}
}
