namespace valderen.json
{
	/// <summary>
	/// Marks a field that JsonSerializer leaves out. A Java annotation is an attribute in C#.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class JsonIgnore:System.Attribute
	{
		public JsonIgnore()
		{
		}
	}
}
