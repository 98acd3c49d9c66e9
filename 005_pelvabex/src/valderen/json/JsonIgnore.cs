namespace valderen.json
{
	/// <summary>
	/// Marker type with no members or state.
	/// </summary>
	public class JsonIgnore:java.lang.annotation.Annotation
	{
		public JsonIgnore()
		{
		}
	}
}
