namespace android.app
{
	/// <summary>
	/// Minimal stand-in for the platform component name
	/// </summary>
	public class ComponentName
	{
		/// <summary>
		/// Always returns the same fixed package name whatever the instance.
		/// </summary>
		public string getPackageName()
		{
			return "component";
		}
	}
}
