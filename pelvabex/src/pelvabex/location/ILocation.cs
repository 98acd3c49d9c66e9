/*
 * Declares a location fix with its coordinate, timestamp, horizontal and vertical precision,
 * course, speed, quality, satellite count, method and completeness flags.
 */
using pelvabex.util;
using pelvabex.gps;

namespace pelvabex.location {
	public interface ILocation {
		Coordinate getLocation();

		long getTimeStamp();

		float getPrecision();

		float getPrecisionVertical();

		bool isComplete();

		bool hasLocation();

		float getCourse();

		float getSpeed();

		int getQualityLevel();

		int getSatelliteCount();

		int getLocationMethod();
	}
}
