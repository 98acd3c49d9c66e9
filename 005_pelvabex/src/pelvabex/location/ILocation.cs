using pelvabex.util;
using pelvabex.ui;
using pelvabex.gps;
using pelvabex.filesystem;

namespace pelvabex.location {
	/// <summary>
	/// A location fix.
	/// </summary>
	public interface ILocation {
		Coordinate getLocation();

		long getTimeStamp();

		float getPrecision();

		float getPrecisionVertical();

		bool isComplete();

		/// <summary>
		/// Check hasLocation before using getLocation.
		/// </summary>
		bool hasLocation();

		float getCourse();

		float getSpeed();

		int getQualityLevel();

		int getSatelliteCount();

		int getLocationMethod();
	}
}
