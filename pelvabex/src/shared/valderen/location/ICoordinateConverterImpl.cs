namespace shared.valderen.location
{
	/// <summary> This impl class should translate the implementation of the
	/// corresponding interface declaration to the proprietary API of a
	/// certain platform.
	/// </summary>
	public class ICoordinateConverterImpl	{
		
		/// <summary>
		/// No initializer is given, so this field holds null until something assigns it.
		/// </summary>
		public static ICoordinateConverter NoCoordinateConversion;
	}
}
