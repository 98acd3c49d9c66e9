// Stands in for the JSR-179 reading of a phone's compass: a desktop computer has none, so
// getOrientation throws LocationException as the API does when orientation is not supported.
namespace javax.microedition.location
{
	public partial class Orientation
	{
		public static Orientation getOrientation()
		{
			throw new LocationException("this computer has no compass");
		}
	}
}
