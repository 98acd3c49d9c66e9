// Stands in for a JSR-179 location fix. A provider would hand out its own subclass; on a desktop
// computer there is none (see LocationProvider).
using java.lang;

namespace javax.microedition.location
{
	public abstract class Location
	{
		public abstract bool isValid();

		public abstract QualifiedCoordinates getQualifiedCoordinates();

		/// <summary>
		/// Bit mask of how the fix was made (satellite, assisted, ...).
		/// </summary>
		public abstract int getLocationMethod();

		/// <summary>
		/// Extra data in the given MIME type, e.g. NMEA sentences; null when there is none.
		/// </summary>
		public abstract string getExtraInfo(string mimetype);

		/// <summary>
		/// Degrees from north, NaN when unknown.
		/// </summary>
		public abstract float getCourse();

		/// <summary>
		/// Meters per second, NaN when unknown.
		/// </summary>
		public abstract float getSpeed();

		/// <summary>
		/// Milliseconds since 1970 (UTC).
		/// </summary>
		public abstract long getTimestamp();

		/// <summary>
		/// Altitude from air pressure in meters, null when the device has no barometer.
		/// </summary>
		public abstract Integer getBaroAltitude();

		/// <summary>
		/// Satellites in view.
		/// </summary>
		public abstract int getSatellites();
	}
}
