// Stands in for the JSR-179 exception a location method throws when the device cannot answer
// (see Orientation).
namespace javax.microedition.location
{
	public class LocationException : java.lang.ExceptionJava
	{
		public LocationException(string message) : base(message)
		{
		}
	}
}
