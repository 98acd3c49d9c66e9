namespace dradevex
{
	/// <summary>
	/// A location-provider plug-in: create opens a file with it (the provider's constructor takes
	/// the file name).
	/// </summary>
	public class TypeDescription_INamedLocationProvider : TypeDescription_Xxx
	{
		public TypeDescription_INamedLocationProvider(TypeDescription description) : base(description)
		{
		}

		public INamedLocationProvider create(string file_name)
		{
			return (INamedLocationProvider)createInstance(file_name);
		}
	}
}
